using UnityEngine;
[System.Serializable]
public class parkingspot : MonoBehaviour 
{
	bool parked;
	game gameScript;
	public virtual void Start()
	{
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}
	
	/// <summary>
	/// The trailer is parked when at least 5 "sensor" objects lie inside this collider's bounds and
	/// it moves under 0.5 km/h. Velocity is m/s times 3.6.
	/// </summary>
	public virtual void Update () 
	{
		int count = 0;
		Bounds b;
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
		// With no trailer, trailerParked is left as it was. Garage also writes this flag, and the
		// last writer in a frame wins.
		if(trailer)//When called one, verify if trailer is parked
		{
			b = gameObject.collider.bounds;
			GameObject[] sensors = GameObject.FindGameObjectsWithTag("sensor");
			foreach(GameObject s in sensors)
			{
				if(b.Contains(s.transform.position))
				{
					count++;
				}
			}
			if(count >= 5)
			{
				float speed;
				speed = trailer.rigidbody.velocity.magnitude*3.6f;
				if(speed < 0.5f)
				gameScript.trailerParked = true;//Trailer is parked on the designated spot
				else
				gameScript.trailerParked = false;//Trailer is still moving
			}
			else
				gameScript.trailerParked = false;//Trailer is not parked
		}
	}
}
