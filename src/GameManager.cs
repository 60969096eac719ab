/*
 * Publishes itself as the static Instance in Awake and hands out the player Transform it was
 * given.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance = null;
	public Transform player;

	void Awake()
	{
		Instance = this;
	}

	public Transform getPlayerTransform()
	{
		return player;
	}
}
