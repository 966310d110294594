/*
 * Turns the visible wheel to match its WheelCollider. It combines the collider's rotation,
 * steerAngle plus the starting local yaw y, and an accumulated spin angle.
 */
using UnityEngine;
[System.Serializable]
public class Wheel : MonoBehaviour 
{
	public WheelCollider wCollider;
	float wheelRotation;
	public bool wheel = true;
	float y;
	public virtual void Awake()
	{
		y = transform.localEulerAngles.y;
		wheelRotation = 0;
	}
	public virtual void Update()
	{
		RaycastHit hit = new RaycastHit();
		Vector3 pos;
		if(Physics.Raycast(wCollider.transform.position, -wCollider.transform.up, out hit, wCollider.radius + wCollider.suspensionDistance))
		{
			pos = hit.point + (wCollider.transform.up * wCollider.radius);
		}
		else
		{
			pos = wCollider.transform.position - (wCollider.transform.up * wCollider.suspensionDistance);
		}
		transform.rotation = wCollider.transform.rotation * Quaternion.Euler(wheelRotation, (wCollider.steerAngle + y), 0f);
		if(wheel)
		{
			// rpm times 6 gives degrees per second (360/60); a wheel with nonzero starting yaw
			// spins the other way.
			if(y != 0)
			wheelRotation -= wCollider.rpm * 6f * Time.deltaTime;
			else
			wheelRotation += wCollider.rpm * 6f * Time.deltaTime;
		}
	}
}
