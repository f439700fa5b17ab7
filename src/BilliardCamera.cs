/*
 * Moves the camera rig vertically. SetHeight maps a 0 to 1 value linearly onto a height from 2.3
 * to 5. ResetHeight runs a coroutine that lowers the rig 0.01 per frame until it is exactly back
 * at 2.3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BilliardCamera : MonoBehaviour
{
	private float originY = 2.3f;
	private float maxY = 5;
	public Camera c;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	private void LateUpdate()
	{
		
	}

	public void SetHeight(float t)
	{
		transform.position = new Vector3(transform.position.x, Mathf.Lerp(originY, maxY, t), transform.position.z);
	}

	public void ResetHeight()
	{
		StartCoroutine(ResetH());
	}

	private IEnumerator ResetH()
	{
		while (transform.position.y != originY)
		{
			float y = transform.position.y;
			// MoveTowards lands exactly on originY, which lets the loop's equality test end.
			y = Mathf.MoveTowards(y, originY, 0.01f);
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
			yield return null;
		}
	}
}
