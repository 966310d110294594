using UnityEngine;

[System.Serializable]
public class CarParkingSpot : MonoBehaviour 
{
	bool parked;
	game gameScript;
	public virtual void Start()
	{
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}
	
	/// <summary>
	/// The car is parked when at least 4 "carsensor" objects lie inside this collider's bounds and
	/// it moves under 0.5 km/h. Velocity is m/s times 3.6, so 0.1 m/s is 0.36.
	/// </summary>
	public virtual void Update () 
	{
		int count = 0;
		Bounds b;
		GameObject car = GameObject.FindGameObjectWithTag("car");
		// With no car in the scene, carParked keeps its last value.
		if(car)//When called one, verify if car is parked
		{
			b = gameObject.collider.bounds;
			GameObject[] sensors = GameObject.FindGameObjectsWithTag("carsensor");
			foreach(GameObject sen in sensors)
			{
				if(b.Contains(sen.transform.position))
				{
					count++;
				}
			}
			if(count >= 4)
			{
				float speed;
				speed = car.rigidbody.velocity.magnitude*3.6f;
				if(speed < 0.5f)
				gameScript.carParked = true;//Car is parked on the designated spot
				else
				gameScript.carParked = false;//Car is still moving
			}
			else
				gameScript.carParked = false;//Car is not parked
		}
	}
}
