/*
 * Destroys its object when hit, where MyCollision only deactivates.
 */
using UnityEngine;

public class RemoveAnim : MonoBehaviour
{
	public void GotHit()
	{
		Destroy(gameObject);
	}
}
