/*
 * Spawns a copy of CarPrefab at this transform forever, waiting cycle plus a random share of
 * cyclebuffer between spawns.
 */
using UnityEngine;
using System.Collections;

public class Carmaker : MonoBehaviour
{
	public GameObject CarPrefab;
	public float cycle;
	public float cyclebuffer;

	void Start ()
	{
		StartCoroutine(Exec());
	}

	private IEnumerator Exec()
	{
		while(true)
		{
			Generate();
			yield return new WaitForSeconds(cycle + cyclebuffer*UnityEngine.Random.value);
		}
	}

	void Generate()
	{
		Instantiate(CarPrefab,this.transform.position,this.transform.rotation);
	}
	
	void Update ()
	{
		
	}
}
