/*
 * Prepares saved preferences on launch, then picks the next scene: the default target, the rating
 * scene, or the agreement scene.
 */
using UnityEngine;

public class FirstBootSettings : MonoBehaviour {
	public bool resetSaveData = false;
	public string whereTo = "game";
	private int gamesPlayed;

	void Start () {
		if (PlayerPrefs.HasKey ("FirstBootDone")) {
			PlayerPrefs.DeleteKey("FirstBootDone");
		}
		if (!PlayerPrefs.HasKey ("VideoFX")) 
		{
			PlayerPrefs.SetInt ("VideoFX", 1); // if first time played - turn video FX on
		}
		if (!PlayerPrefs.HasKey ("strBestTime")) 
		{
			PlayerPrefs.SetString ("strBestTime", "0:00:00.00");
		}
		PlayerPrefs.SetInt ("CarsMenu", 0);
		if (resetSaveData) 
		{
			// DeleteAll runs after the defaults above are written, so they are wiped too, and
			// BootCount then restarts at 1.
			PlayerPrefs.DeleteAll();
		}
		int BootCount = PlayerPrefs.GetInt("BootCount");
		if (BootCount < 999) 
		{
			BootCount ++;
			PlayerPrefs.SetInt("BootCount", BootCount);
		}
		if (GeneralManager.Instance != null) {
			gamesPlayed = GeneralManager.Instance.GamesPlayedTotal();
		}
		// Rating is offered from the fifth boot on, while no rating is recorded.
		if (PlayerPrefs.GetInt ("BootCount") < 999  // may rate if not rated
		    && PlayerPrefs.GetInt ("RatingDone") < 1
		    && PlayerPrefs.GetInt ("BootCount") >= 5 )
		{
			whereTo = "rate";
		} 
		// This is checked last, so an unaccepted agreement overrides the rating choice.
		if (!PlayerPrefs.HasKey ("AgreementDone") || PlayerPrefs.GetInt ("AgreementDone") < 1 )
		{
			whereTo = "agreement";
		}
		MySceneLoader.LoadLevel(whereTo);
	}
}
