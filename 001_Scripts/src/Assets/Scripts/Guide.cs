/*
 * The guide's kinematic flag is the connection state. MakeConnection freezes it and records its
 * start and the hook position. FixedUpdate then slides it onto the hook and parents it there.
 * DisconnectTrailer unparents it and restores physics. Update copies that flag into
 * `game.connected` every frame.
 */
using UnityEngine;
[System.Serializable]
public class Guide : MonoBehaviour 
{
	public float connectSpeed;
	Vector3 cPos, hookPos;
	float timer;
	bool connect;
	GameObject hookObj;
	game gameScript;
	public virtual void Start()
	{
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}
	
	public virtual void Update()
	{
		if(gameObject.rigidbody.isKinematic == true)
			gameScript.connected = true;//Trailer is connected
		else
			gameScript.connected = false;//Not connected
	}
	
	public virtual void FixedUpdate()
	{
		ConnectTrailer();
	}
	
	public virtual void MakeConnection()
	{
		rigidbody.isKinematic = true;
		cPos = transform.position;
		hookObj = GameObject.FindGameObjectWithTag("hook");
		hookPos = hookObj.transform.position;
		connect = true;
	}
	
	public virtual void DisconnectTrailer()
	{
		gameObject.transform.parent = null;
		rigidbody.isKinematic = false;
	}
	
	public virtual void ConnectTrailer()//give time lapse to connect the trailer.
	{
		if(connect == true)
		{
			if(timer < 1)
			{
				// timer rises from 0 to 1, e.g. connectSpeed 2 at step 0.02 takes 25 steps.
				// hookPos is re-read each step so the guide follows a moving hook.
				timer += connectSpeed*Time.deltaTime;
				hookPos = hookObj.transform.position;
				transform.position = Vector3.Lerp(cPos, hookPos, timer);
			}
			else
			{
				transform.position = hookPos;				
				connect = false;
				timer = 0;
				gameObject.transform.parent = hookObj.transform;
			}
		}
	}
}
