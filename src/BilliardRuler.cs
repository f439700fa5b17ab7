/*
 * Acts as the static hub for the billiards scene and spawns the player and ball-array prefabs.
 * Judge runs whenever a BilliardBall is destroyed. Once none remain, it waits a second, then
 * replaces the Player- and Finish-tagged objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BilliardRuler : MonoBehaviour
{
	public static BilliardRuler instance;
	public BilliardCamera c;
	public GameObject playerBallPrefab;
	public GameObject ballArrayPrefab;
	void Start()
	{
		instance = this;
	}

	void Update()
	{

	}

	private void OnDisable()
	{
		// Clearing the instance here makes BilliardBall's null-conditional call skip Judge.
		instance = null;
	}

	public void SpawnPlayer()
	{
		GameObject.Instantiate(playerBallPrefab);
	}

	public void SpawnBallArray()
	{
		GameObject.Instantiate(ballArrayPrefab);
	}

	public void Judge()
	{
		if(FindObjectsOfType<BilliardBall>().Length==0)
		{
			StartCoroutine(ResetLevel());
		}
	}

	private IEnumerator ResetLevel()
	{
		if (instance != null)
		{
			yield return new WaitForSeconds(1);
			Destroy(GameObject.FindGameObjectWithTag("Player"));
			Destroy(GameObject.FindGameObjectWithTag("Finish"));
			SpawnPlayer();
			SpawnBallArray();
		}
		else
		{
			yield return null;
		}
	}
}
