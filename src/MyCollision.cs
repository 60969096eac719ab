/*
 * Hides its object rather than destroying it when killed, whatever byPlayer says.
 */
using UnityEngine;

public class MyCollision : MonoBehaviour
{
	public void ClearKill(bool byPlayer)
	{
		gameObject.SetActive(false);
	}
}
