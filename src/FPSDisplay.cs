/*
 * Draws a cyan top-left label with the smoothed frame time in milliseconds and frames per second.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	float deltaTime;
	void Update()
	{
		// Moves a tenth of the way toward each new frame time, so a 10 ms average meeting a 20 ms
		// frame becomes 11 ms.
		deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
	}
	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;
		
		GUIStyle style = new GUIStyle();
		
		Rect rect = new Rect(10, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = Color.cyan;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format ("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
}
