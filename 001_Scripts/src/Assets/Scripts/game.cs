using UnityEngine;
[System.Serializable]
public class game : MonoBehaviour 
{
	/// <summary>
	/// When the delay ends, restartLevel is checked before nextLevel.
	/// </summary>
	bool restartLevel, nextLevel, setTimer;
	float timer;
	public float timerDelay;
	bool runTimer = true;
	public float timeLeft;
	int min, sec;
	public GUISkin skin;
	bool outOfTime, crashed, cargoLost;
	GameObject trailerObject, carObject;
	[HideInInspector]public bool carParked, trailerParked;
	Car carScript;
	bool isTrailer;
	[HideInInspector]public bool connected;
	bool help;
	public Texture2D connectedTex;
	public Texture2D disConnectedTex;
	
	public virtual void Awake()
	{
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	public virtual void Start()
	{
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
		if(trailer)
			isTrailer = true;
	}
	
	public virtual void Update()
	{
		// min and sec are taken before this frame's decrement. For example, 125.7 s gives 2 and 5,
		// shown as "02:05".
		min = (int)(timeLeft/60);
		sec = (int)(timeLeft%60);
		if(runTimer)// decrease count down time
		{
			// OutOfTime clears runTimer, so it is called only once.
			if(timeLeft > 0)
			{
				timeLeft -= 1*Time.deltaTime;
			}
			else
			{
				timeLeft = 0;
				OutOfTime();
			}
		}
		
		// After a crash, lost cargo, a timeout or a clear, this waits timerDelay seconds before
		// acting.
		if(setTimer)//show time over text and restart the level on the background
		{
			if(timer < timerDelay)
			{
				timer += 1*Time.deltaTime;
			}
			else
			{
				// If both are set, for example a crash and then parking, the level restarts.
				timer = 0;
				if(restartLevel)
					RestartLevel();
				else if(nextLevel)
					LoadNewLevel();
			}
		}
		
		// A trailer level needs both the car and the trailer parked. isTrailer is fixed in Start.
		// NextLevel runs every frame while parked, but only the first call saves progress and adds
		// the menu.
		if(isTrailer)//if this was a trailer level
			{
				if(carParked && trailerParked)//and if the player have parked the car and the attached trailer.
					NextLevel();
			}
			else if(carParked)//if the player have parked only the car.
					NextLevel();
		//Restart Level
		if(Input.GetKeyDown(KeyCode.R))
			RestartLevel();
		//Help
		if(Input.GetKeyUp(KeyCode.F1))
		if(help)
			help = false;
		else
			help = true;
	}
	
	/// <summary>
	/// The car is told too, so it stops taking gas input.
	/// </summary>
	public virtual void OutOfTime()//when timer finished
	{
		outOfTime = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
		carScript.OutOfTime();
	}
	
	public virtual void CargoLost()
	{
		cargoLost = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
	}
	
	public virtual void Crashed()// when player crashes
	{
		if(!crashed)//show the game over menu once
			gameObject.AddComponent<MenuGameOver>();
		crashed = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
	}
	
	/// <summary>
	/// Unlike the failure handlers, this leaves restartLevel alone, so an earlier failure still
	/// restarts.
	/// </summary>
	public virtual void NextLevel()//when level is completed successfully
	{
		if(!nextLevel)//the first time: save the progress and show the cleared menu once
		{
			// Stores the highest scene index reached. GetInt returns 0 for a missing key.
			if(Application.loadedLevel > PlayerPrefs.GetInt("level"))
				PlayerPrefs.SetInt("level", Application.loadedLevel);
			gameObject.AddComponent<MenuCleared>();
		}
		nextLevel = true;
		setTimer = true;
		runTimer = false;
		carScript.Clear();
	}
	
	public virtual void RestartLevel()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void LoadNewLevel()
	{
		// levelCount minus one is the last index. With 5 scenes (0 to 4), finishing scene 4 loads
		// scene 0.
		int tlev = Application.levelCount;
		int clev = Application.loadedLevel;
		tlev--;
		if(clev < tlev)//if it is not the last level
			Application.LoadLevel(clev + 1);//go to the next level
		else
			Application.LoadLevel(0);//go back to the fist level
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = skin;
		string time = FormatTime();
		GUI.Label(new Rect(-300f,0,200,30),time,"time");//Show the levels remaining time.
		if(!carParked)
			GUI.Label(new Rect(500,10,118.666664f,38.666668f),string.Empty,"cnpark");//Unparked car icon
		else
			GUI.Label(new Rect(500,10,118.666664f,38.666668f),string.Empty,"cpark");//Parked car icon		
		// The trailer icon moves from x 640 to x 612 while connected.
		if(isTrailer)//If there is a trailer in this level
		{
			if(connected)
			{
				if(!trailerParked)
				GUI.Label(new Rect(612,30,144.66667f,20),string.Empty,"tnpark");//Unparked trailer icon
				else
				GUI.Label(new Rect(612,30,144.66667f,20),string.Empty,"tpark");//Parked trailer icon
			}
			else
			{
				if(!trailerParked)
				GUI.Label(new Rect(640,30,144.66667f,20),string.Empty,"tnpark");//Unparked trailer icon
				else
				GUI.Label(new Rect(640,30,144.66667f,20),string.Empty,"tpark");//Parked trailer icon
			}
		}
		// The pad is found by name on every GUI call and must have a GUITexture.
		if(connected)
			GameObject.Find("Connect Pad").GetComponent<GUITexture>().texture = connectedTex;//Connected icon
		else
			GameObject.Find("Connect Pad").GetComponent<GUITexture>().texture = disConnectedTex;//Disconnected icon
	
		// Only one failure message shows, in the order crash, timeout, lost cargo.
		if(crashed)
			GUI.Label(new Rect((Screen.width - 438)/2, (Screen.height - 65)/2, 438, 65),string.Empty,"crashed");//Show crash message
		else if(outOfTime)
			GUI.Label(new Rect((Screen.width - 624)/2, (Screen.height - 65)/2, 624, 65),string.Empty,"outoftime");//Show timeout message
		else if(cargoLost)
			GUI.Label(new Rect((Screen.width - 576)/2, (Screen.height - 65)/2, 576, 65),string.Empty,"cargolost");//Cargo lost message
		
		if(nextLevel)
			GUI.Label(new Rect((Screen.width - 454)/2,(Screen.height - 94)/2,454,94), string.Empty,"clear");
	}
	
	/// <summary>
	/// Pads both parts to two digits, so 3 min 7 sec gives "03:07".
	/// </summary>
	public virtual string FormatTime()
	{
		string time = null;
		if(min < 10)
			time = "0" + min + ":";
		else
			time = min + ":";
		if(sec < 10)
			time = time + "0" + sec;
		else
			time = time + sec;
		return time;
	}
}
