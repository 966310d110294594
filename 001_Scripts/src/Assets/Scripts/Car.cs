/*
 * Drives a four-wheel WheelCollider car from the keyboard axes and reports its state to the `game`
 * component. Start finds `game` by tag and the four on-screen pads by name. FixedUpdate then sets
 * speed, brake and motor torque and steering each physics step. Update uses the connect pad to
 * hook or unhook the trailer guide through `Guide`, and collisions with obstacle tags end the run.
 * The flags crashed, lostObj, outOfTime and clear are set through the public methods at the end,
 * and any of them cuts the throttle.
 */
using UnityEngine;
[System.Serializable]
public class Car : MonoBehaviour
{
	public WheelCollider frontRight, frontLeft, backRight, backLeft;
	public float maxAngle;
	public float maxTorque;
	public int brakeTorque;
	[HideInInspector]public float wheelAngle;
	public float turnSpeed;
	[HideInInspector]public bool lostObj, crashed, outOfTime, clear;
	[HideInInspector]public game gameScript;
	public Joystick joySteer;
	public Joystick joyGas;
	public Joystick joyBrake;
	public Joystick joyConnect;
	public int carSpeed;
	bool connectPhase;
	
	public virtual void Start()
	{  
		rigidbody.centerOfMass = new Vector3(0f, -0.05f, 0f);//Makes the car more stable
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
		joySteer = GameObject.Find("Single Joystick").GetComponent<Joystick>();
		joyBrake = GameObject.Find("Brake Pad").GetComponent<Joystick>();
		joyGas = GameObject.Find("Gas Pad").GetComponent<Joystick>();
		joyConnect = GameObject.Find("Connect Pad").GetComponent<Joystick>();
	}
	
	/// <summary>
	/// carSpeed is the velocity magnitude times five, truncated to an int, and is frozen while the
	/// brake pad is tapped. Since it is an int, the 0.01 tests mean "not zero", so 0.15 m/s already
	/// reads as 0.
	/// </summary>
	public virtual void FixedUpdate()
	{
		//Speedometer
		if(joyBrake.tapCount == 0)//When the player isnt braking
			carSpeed = (int)(rigidbody.velocity.magnitude*5);//Set the speed of the car
		//Brake
		if(Input.GetKey(KeyCode.Space)	|| clear == true)//If player presses space or level is completed
		if(carSpeed > 0.01f || carSpeed < -0.01f)//If car is moving forward or backward
		{
			//brake
			backLeft.brakeTorque = brakeTorque;
			// Space or a cleared level brakes all four wheels and removes motor torque while
			// carSpeed is not zero.
			backRight.brakeTorque = brakeTorque;
			frontLeft.brakeTorque = brakeTorque;
			frontRight.brakeTorque = brakeTorque;
			backLeft.motorTorque = 0f;
			backRight.motorTorque = 0f;
			frontLeft.motorTorque = 0f;
			frontRight.motorTorque = 0f;
		}
		else
		{
			//relase brake
			backRight.brakeTorque = 0f;
			// Reached with space held or the level cleared but carSpeed truncated to 0: brakes
			// come off and a negative torque is applied to every wheel.
			backLeft.brakeTorque = 0f;
			frontRight.brakeTorque = 0f;
			frontLeft.brakeTorque = 0f;
			backRight.motorTorque = -maxTorque * Time.deltaTime;
			backLeft.motorTorque = -maxTorque * Time.deltaTime;
			frontRight.motorTorque = -maxTorque * Time.deltaTime;
			frontLeft.motorTorque = -maxTorque * Time.deltaTime;
		}
		else
		{
			//relase brake
			backRight.brakeTorque = 0f;
			// No brake key and level not cleared: brakes released, throttle follows the Vertical
			// axis.
			backLeft.brakeTorque = 0f;
			frontRight.brakeTorque = 0f;
			frontLeft.brakeTorque = 0f;
			//Gas&Reverse
			if(Input.GetAxis("Vertical") != 0 && !crashed && !lostObj && !outOfTime && !clear)
			{
				// Torque scales with axis and step, e.g. maxTorque 500, axis 1, fixed step 0.02
				// gives 10 on each wheel; a negative axis reverses.
				backRight.motorTorque = maxTorque*Input.GetAxis("Vertical")*Time.deltaTime;
				backLeft.motorTorque = maxTorque*Input.GetAxis("Vertical")*Time.deltaTime;
				frontRight.motorTorque = maxTorque*Input.GetAxis("Vertical")*Time.deltaTime;
				frontLeft.motorTorque = maxTorque*Input.GetAxis("Vertical")*Time.deltaTime;
			}
			else
			{
				// With no input, or once crashed, lostObj or outOfTime is set, the wheels get no
				// torque and the car coasts.
				backRight.motorTorque = 0f;
				backLeft.motorTorque = 0f;
				frontLeft.motorTorque = 0f;
				frontRight.motorTorque = 0f;
			}
		}
		//Steering
		if(Input.GetAxis("Horizontal") != 0)
		{
			// Without horizontal input wheelAngle keeps its last value; the wheels do not
			// recentre.
			float h = Input.GetAxis("Horizontal");
			if(h < 0)
			{
				// The clamp runs before the step, so the angle can pass the limit by one step,
				// e.g. maxAngle 30, turnSpeed 100, step 0.02: 29 becomes 31, then snaps back to 30
				// next step.
				if(wheelAngle <= -maxAngle)//Prevent left wheels angle from increasing beyond max value
					wheelAngle = -maxAngle;
				else
					wheelAngle -= turnSpeed * Time.deltaTime;

			}
			if(h > 0)
			{
				if(wheelAngle >= maxAngle)//Prevent right wheels angle from increasing beyond max value
					wheelAngle = maxAngle;
				else
					wheelAngle += turnSpeed * Time.deltaTime;
			}
			// Only the front wheels steer.
			frontRight.steerAngle = wheelAngle;
			frontLeft.steerAngle = wheelAngle;
		}
	}
	
	public virtual void Update()
	{
		//open/close connector
		if(joyConnect.tapCount > 0)
		{
			// connectPhase makes one press act once; it resets when the pad is released.
			if(!connectPhase)
			{
				GameObject guide = GameObject.FindGameObjectWithTag("guide");
				GameObject hook = GameObject.FindGameObjectWithTag("hook");
				float dist;
				dist = Vector3.Distance(guide.transform.position, hook.transform.position);
				// The guide must be within 0.3 units of the hook. A kinematic guide means it is
				// already connected, so the press disconnects it.
				if(dist < 0.3f)
				{			
					if(!guide.rigidbody.isKinematic)
						guide.GetComponent<Guide>().MakeConnection();
					else
						guide.GetComponent<Guide>().DisconnectTrailer();
				}
				// Set even when out of range, so a held press does not retry.
				connectPhase = true;
			}
		}
		else
			connectPhase = false;
	}
	
	/// <summary>
	/// Each of the eight listed tags calls Crashed; every other tag is ignored.
	/// </summary>
	public virtual void OnCollisionEnter(Collision col)
	{
		switch(col.gameObject.tag)
		{
			case "cone":
			Crashed();
			break;
			
			case "baricade":
			Crashed();
			break;
			
			case "crate":
			Crashed();
			break;
			
			case "fence":
			Crashed();
			break;
			
			case "pole":
			Crashed();
			break;
			
			case "wall":
			Crashed();
			break;
			
			case "block":
			Crashed();
			break;
			
			case "pipe":
			Crashed();
			break;
		}
	}
	
	/// <summary>
	/// Can run on every obstacle hit; `game.Crashed` adds the game-over menu only the first time.
	/// </summary>
	public virtual void Crashed()
	{
		crashed = true;
		gameScript.Crashed();
	}
	
	public virtual void LostObject()
	{
		lostObj = true;
		gameScript.CargoLost();
	}
	
	public virtual void OutOfTime()
	{
		outOfTime = true;
	}
	
	public virtual void Clear()
	{
		clear = true;
	}
}
