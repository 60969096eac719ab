using UnityEngine;

public class FirstBootOnly : MonoBehaviour {
	void Awake () {
		// The key's presence on a later boot makes this object remove itself.
		if (PlayerPrefs.HasKey ("FirstBootDone")) { // if player has been here before - vanish
			CancelInvoke();
			Destroy(gameObject);
		}
	}
}
