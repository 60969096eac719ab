using UnityEngine;
using System.Collections;

public class Follower : MonoBehaviour {

	public Transform target; //target to follow
	public float smoothSpeed = 3.5f;
	private Vector3 targetPrevPos; //distance that target has moved
	public bool smooth; //should the distance be slowly approached
	
	private Vector3 dir; // the fill vector between target and me
	private Vector3 wantedPos;
	
	private bool useFixedUpdate = false;
	private bool movementLock = true;

	public Camera myCamera;
	
	void Start ()
	{
		StartCoroutine ("DelayStart");
	}

	public void SetTarget(Transform tgt)
	{
		MyDebug.Log ("setting target to: "+tgt);
		target = tgt;
	}
	
	IEnumerator DelayStart ()
	{
		// Waiting one frame lets the target be set before the initial warp.
		yield return null;
		
		if (target != null) 
		{
			//I want to warp to the target at start
			wantedPos = target.position;
			transform.position = wantedPos;
		}
	}

	public void ReleaseMovement()
	{
		movementLock = false;
	}
	
	void LateUpdate ()
	{
		// The follower stays put until ReleaseMovement is called.
		if (movementLock == true)
			return;

		if (!target)
		{
			MyDebug.Log("target missing");
			// Falls back to the object tagged Player; throws if none exists.
			target = GameObject.FindWithTag("Player").transform;
		}

		// Follows one unit above the target.
		wantedPos = target.position + Vector3.up;
		if (!smooth)
		{
			transform.position = wantedPos;
		} else
		{
			// Moves a fraction deltaTime*smoothSpeed of the gap each frame, e.g. about 0.058 of it
			// at 60 fps.
			transform.position = Vector3.Lerp(transform.position, wantedPos, Time.deltaTime * smoothSpeed); //lerp on Update
		}
		targetPrevPos = target.position;
	}
}
