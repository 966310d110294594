/*
 * Lowers the cargo's centre of mass and calls `Car.LostObject` whenever it touches anything not
 * tagged trailer or crate.
 */
using UnityEngine;
[System.Serializable]
public class Cargo : MonoBehaviour 
{
	Car carScript;
	public virtual void Awake()
	{
		gameObject.rigidbody.centerOfMass = new Vector3(0f, -0.35f, 0f);
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	public virtual void OnCollisionEnter(Collision col)
	{
		string c = col.gameObject.tag;
		if(c != "trailer" && c != "crate")
		carScript.LostObject();
	}
}
