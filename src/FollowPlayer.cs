using UnityEngine;
using UnityEngine.UI;

public class FollowPlayer : MonoBehaviour
{
	private Transform me, player; // player to follow
	
	/// <summary>
	/// Start runs after every Awake, so the GameManager has already been set up.
	/// </summary>
	void Start ()//same as awake, but called after all awakes. so when we act it's not 50/50 random, which one gets called first.
	{
		me = transform;
	}

	void Update () 
	{
		if (GameManager.Instance == null || 
		    GameManager.Instance.getPlayerTransform() == null ||
		    me == null)
			return;

		// The player is looked up once and cached; after that the cached transform is followed.
		if (player == null)
			player = GameManager.Instance.getPlayerTransform();

		me.position = player.position;
	}
}
