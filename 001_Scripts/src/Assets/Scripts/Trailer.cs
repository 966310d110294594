/*
 * Forwards hits on seven obstacle tags to `Car.Crashed`, so trailer collisions end the run like
 * car collisions. Crate and wall are not listed, so the trailer may touch them.
 */
using UnityEngine;
[System.Serializable]
public class Trailer : MonoBehaviour 
{
	Car carScript;
	public virtual void Awake()
	{
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	public virtual void OnCollisionEnter(Collision col)
	{
		switch(col.gameObject.tag)
		{
			case "cone":
			carScript.Crashed();
			break;
			
			case "baricade":
			carScript.Crashed();
			break;
			
			case "fence":
			carScript.Crashed();
			break;
			
			case "pole":
			carScript.Crashed();
			break;
			
			case "garadge":
			carScript.Crashed();
			break;
			
			case "block":
			carScript.Crashed();
			break;
			
			case "pipe":
			carScript.Crashed();
			break;
		}
	}
}
