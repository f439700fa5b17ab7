/*
 * Lets a touch aim and shoot the ball. Pressing a resting ball records that finger. Dragging draws
 * an aim line to the point under the finger on layer 6 and raises the camera with drag distance.
 * Releasing pushes the ball. Drag length as a fraction of safe-area width, from 0 to 1, scales
 * both the camera height and the shot speed.
 */
using UnityEngine;

public class BilliardBallPlayer : MonoBehaviour
{
	private int fingerId = -1;
	public Rigidbody r;
	public LineRenderer lineRender;
	private Vector2 pressedPosition;
	public float maxSpeed;
	[HideInInspector]
	public float speed;
	private Vector3 direction = Vector3.zero;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	private void OnMouseDown()
	{
		if (fingerId == -1)
		{
			if (r.velocity.magnitude == 0)
			{
				// The newest touch is taken as the one that pressed the ball, and its id then
				// picks that finger out in GetTouch.
				fingerId = Input.touches[Input.touchCount - 1].fingerId;
				pressedPosition = GetTouch().position;
			}
		}
	}

	private void OnMouseDrag()
	{
		if (fingerId != -1)
		{
			RaycastHit hit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(GetTouch().position), out hit, 10000f, 1 << 6))
			{
				lineRender.positionCount = 2;
				lineRender.SetPosition(0, transform.position);
				lineRender.SetPosition(1, new Vector3(hit.point.x,transform.position.y,hit.point.z));
			}
			// For example, 300 px of drag on a 1200 px wide safe area gives 0.25.
			var distance = Mathf.Clamp(Vector2.Distance(GetTouch().position, pressedPosition)/Screen.safeArea.width,0,1);
			BilliardRuler.instance.c.SetHeight(distance);
		}
	}

	private void OnMouseUp()
	{
		if (fingerId != -1)
		{
			Ray ray = Camera.main.ScreenPointToRay(GetTouch().position);
			var distance = Mathf.Clamp(Vector2.Distance(GetTouch().position, pressedPosition) / Screen.safeArea.width, 0, 1);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100000f, 1 << 6))
			{
				// Point 0 is the ball and point 1 the finger, so the shot goes from the finger
				// through the ball, like pulling back a cue.
				direction = (lineRender.GetPosition(0) - lineRender.GetPosition(1)).normalized;
				speed = distance * maxSpeed;
				r.AddForce(direction * speed, ForceMode.VelocityChange);
			}
			lineRender.positionCount = 0;
			BilliardRuler.instance.c.ResetHeight();
			fingerId = -1;
		}
	}

	public Vector3 GetReflectDirection(Vector3 reflectNormal)
	{
		RaycastHit hit;
		Physics.Raycast(transform.position, direction, out hit);
		Debug.DrawLine(transform.position, transform.position + direction*100, Color.red, 10);
		Vector3 reflected = Vector3.Reflect(direction, reflectNormal);
		Debug.DrawLine(hit.point, hit.point + reflected * 100, Color.red, 10);
		return reflected;
	}

	public Touch GetTouch()
	{
		Touch touch = new Touch();
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.touches[i].fingerId==this.fingerId)
			{
				touch = Input.touches[i];
				break;
			}
		}
		return touch;
	}
}
