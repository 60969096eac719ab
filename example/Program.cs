// Does the Unity player's part: builds the scene's objects, runs two seconds of frames, draws the GUI, saves PlayerPrefs.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

new GameObject("GeneralManager").AddComponent<GeneralManager>();
var firstBootOnly = new GameObject("FirstBootOnly").AddComponent<FirstBootOnly>().gameObject;
new GameObject("FirstBootSettings").AddComponent<FirstBootSettings>();
var player = new GameObject("Player") { tag = "Player" };
// Awake runs inside AddComponent, so player is assigned only after GameManager has published its
// Instance.
new GameObject("GameManager").AddComponent<GameManager>().player = player.transform;
var followPlayer = new GameObject("FollowPlayer").AddComponent<FollowPlayer>();
// target and smooth are set after Awake but before the first frame, where the stub sends Start.
var follower = new GameObject("Camera").AddComponent<Follower>();
follower.target = player.transform;
follower.smooth = true;
new GameObject("FPSDisplay").AddComponent<FPSDisplay>();
var fireManager = new GameObject("FireManager").AddComponent<FireManager>();
fireManager.burningFire = new GameObject("BurningFire").AddComponent<TracePosition>().gameObject;
fireManager.projectileFire = new GameObject("ProjectileFire");
// Layers are set in the initializers, ahead of AddComponent; the tests burn these component and
// layer pairs the same way.
var crate = new GameObject("Crate") { layer = 9 }.AddComponent<MyCollision>().gameObject;
var enemy = new GameObject("Enemy") { layer = 12 }.AddComponent<RemoveAnim>().gameObject;
var rock = new GameObject("Rock");

// 120 frames of 1/60 s make two seconds; the player moves 0.05 before each, ending at x = 6.
for (int frame = 0; frame < 120; frame++)
{
	player.transform.position += new Vector3(0.05f, 0, 0);
	Host.Frame(1 / 60f);
	// By the second frame Start has run everywhere; the follower is released and all three objects
	// are set afire.
	if (frame == 1)
	{
		follower.ReleaseMovement();
		foreach (var burning in new[] { crate, enemy, rock })
			FireManager.Instance.SetObjectAfire(burning);
	}
}
Host.GUI();
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
// The stub's bool conversion is false once an object is destroyed.
Console.WriteLine("First-boot-only object present: " + (bool)firstBootOnly);
Console.WriteLine($"Player {player.transform.position}, FollowPlayer {followPlayer.transform.position}, Follower {follower.transform.position}");
Console.WriteLine($"Crate active: {crate.activeInHierarchy}, Enemy removed: {!enemy}, Rock active: {rock.activeInHierarchy}");
PlayerPrefs.Save();
