/*
 * Copies the target's position onto its own object each frame while the target exists.
 */
using UnityEngine;

public class TracePosition : MonoBehaviour
{
	private Transform target;

	public void SetTarget(Transform tgt)
	{
		target = tgt;
	}

	void Update()
	{
		if (target)
			transform.position = target.position;
	}
}
