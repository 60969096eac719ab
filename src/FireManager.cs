/*
 * Prebuilds hidden pools of fire and projectile objects that persist across scenes, and lends out
 * inactive ones. SetObjectAfire attaches a pooled fire to an object, and 0.9 seconds later a
 * coroutine handles the object by its layer and forgets it. The pools exist only after Start, so
 * the getters and Reset need Start to run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FireManager : MonoBehaviour
{
	public static FireManager Instance = null;

	public GameObject burningFire;
	public GameObject projectileFire;
	private List<GameObject> pooledFire;
	private List<GameObject> pooledProjectile;
	private int pooledCount = 50;
	public List<GameObject> burningObjects = new List<GameObject>();

	public void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else if (Instance != this)
			Destroy(gameObject);
		
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		CreateFire ();
	}

	public void Reset()
	{
		for (var i = 0; i < pooledFire.Count; i++) 
		{
			if (pooledFire[i].activeInHierarchy) {
				pooledFire[i].SetActive(false);
			}
		}
	}

	private void CreateFire()
	{
		pooledFire = new List<GameObject>();
		pooledProjectile = new List<GameObject>();
		// Each pass adds one of each kind, so with pooledCount at 50 both pools hold 50 objects.
		for (var i = 0; i < pooledCount; i++)
		{
			GameObject fire = Instantiate(burningFire);
			fire.SetActive (false);
			DontDestroyOnLoad(fire);
			pooledFire.Add(fire);
			GameObject projectile = Instantiate(projectileFire);
			projectile.SetActive (false);
			DontDestroyOnLoad(projectile);
			pooledProjectile.Add(projectile);
		}
	}
	
	public GameObject GetPooledFire() 
	{
		// Returns the first inactive entry, or null when all are in use, so callers must check.
		for(int i = 0; i < pooledFire.Count; i++) 
		{
			if (!pooledFire[i].activeInHierarchy) 
			{
				return (pooledFire[i]);
			}
		}	
		return null;
	}

	public GameObject GetPooledProjectile() 
	{
		for(int i = 0; i < pooledProjectile.Count; i++) 
		{
			if (!pooledProjectile[i].activeInHierarchy) 
			{
				return (pooledProjectile[i]);
			}
		}	
		return null;
	}

	public void SetObjectAfire(GameObject obj)
	{
		// Calls for an object that is already burning do nothing, so it gets one fire and one
		// timer.
		if (!burningObjects.Contains (obj))
		{
			burningObjects.Add (obj);
			GameObject fire = GetPooledFire();
			if (fire != null)
			{
				fire.transform.position = obj.transform.position;
				fire.GetComponent<TracePosition>().SetTarget(obj.transform);
				fire.SetActive(true);
			}
			// The timer starts even when the pool is empty and no fire is shown.
			StartCoroutine(RemoveFireFromObject(obj));
		}
	}

	IEnumerator RemoveFireFromObject(GameObject obj)
	{
		yield return new WaitForSeconds(.9f);
		// Skips objects that were removed from the public list during the wait.
		if (burningObjects.Contains (obj))
		{
			if (obj.layer == 9 || obj.layer == 10)
			{
				if (obj.GetComponent<MyCollision>() != null)
				{
					obj.GetComponent<MyCollision>().ClearKill(false);
				}
			}
			else if (obj.layer == 12)
			{
				obj.GetComponent<RemoveAnim>().GotHit();
			}
			else {
				MyDebug.Log("Object: "+obj.name+" cannot be killed by fire.");
			}
			burningObjects.Remove (obj);
		}
	}
}
