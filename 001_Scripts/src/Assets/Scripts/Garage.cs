using UnityEngine;
[System.Serializable]
public class Garage : MonoBehaviour 
{
	/// <summary>
	/// Start forces parkTrailer off when parkCar is set, so one garage checks only the car.
	/// </summary>
	public bool parkCar, parkTrailer;
	game gameScript;
	public virtual void Start()
	{
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
		// This runs only in Start, so setting the flags later can enable both checks.
		if(parkCar)
			parkTrailer = false;
	}
	
	public virtual void Update () 
	{
		// This is the same test as CarParkingSpot: 4 "carsensor" objects inside the bounds and
		// under 0.5 km/h.
		if(parkCar == true)
		{

			int carCount = 0;
			Bounds b;
			
			GameObject car = GameObject.FindGameObjectWithTag("car");
			if(car)//When called one, verify if car is parked
			{
				b = gameObject.collider.bounds;
				GameObject[] carSensors = GameObject.FindGameObjectsWithTag("carsensor");
				foreach(GameObject cs in carSensors)
				{
					if(b.Contains(cs.transform.position))
					{
						carCount++;
					}
				}
				if(carCount >= 4)
				{
					float carSpeed;
					carSpeed = car.rigidbody.velocity.magnitude*3.6f;
					if(carSpeed < 0.5f)
					gameScript.carParked = true;//Car is parked on the designated spot
					else
					gameScript.carParked = false;//Car is still moving
				}
				else
					gameScript.carParked = false;//Car is not parked
			}
		}
		// The trailer needs 5 "sensor" objects inside the bounds. Every object with that tag in
		// the scene is counted.
		if(parkTrailer == true)
		{
			int trailerCount = 0;
			Bounds b;
			GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
			// With no trailer, trailerParked keeps its last value. parkingspot writes the same
			// flag.
			if(trailer)//When called one, verify if trailer is parked
			{
				b = gameObject.collider.bounds;
				GameObject[] sensors = GameObject.FindGameObjectsWithTag("sensor");
				foreach(GameObject s in sensors)
				{
					if(b.Contains(s.transform.position))
					{
						trailerCount++;
					}
				}
				if(trailerCount >= 5)
				{
					float trailerSpeed;
					trailerSpeed = trailer.rigidbody.velocity.magnitude*3.6f;
					if(trailerSpeed < 0.5f)
					gameScript.trailerParked = true;//Trailer is parked on the designated spot
					else
					gameScript.trailerParked = false;//Trailer is still moving
				}
				else
					gameScript.trailerParked = false;//Trailer is not parked
			}
		}
	}
}
