/*
 * Publishes itself as Instance in Awake and reads the GamesPlayed count from PlayerPrefs, 0 when
 * unset.
 */
using UnityEngine;

public class GeneralManager : MonoBehaviour
{
	public static GeneralManager Instance = null;

	void Awake()
	{
		Instance = this;
	}

	public int GamesPlayedTotal()
	{
		return PlayerPrefs.GetInt("GamesPlayed");
	}
}
