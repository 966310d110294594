// The game's scenes and its Music prefab, built in code where Unity would load its scene files:
// only the objects that the scripts look up, tag or reference.
using UnityEngine;

public static class Scenes
{
  public static void Register()
  {
    Engine.AddScene("MainMenu", MainMenu);
    // Build order sets the index: MainMenu is 0 and Level i is i. Layouts cycle with (i - 1) % 3:
    // Levels 1, 4, 7, 10 get 0, Levels 2, 5, 8, 11 get 1, Levels 3, 6, 9 get 2.
    for (int i = 1; i <= 11; i++)
    {
      // Declared inside the loop body so each lambda keeps its own value; the loop's i is one
      // variable shared by them all.
      int layout = (i - 1) % 3;
      Engine.AddScene("Level " + i, () => Level(layout));
    }
    // Built on the first Resources.Load of Music, outside the scene: its objects stay out of
    // Engine.objects and get no Awake until Instantiate copies them.
    Engine.AddResource("Music", Music);
  }

  static GameObject Music()
  {
    GameObject go = new GameObject("Music");
    go.AddComponent<Utility>();
    go.AddComponent<MuteButton>();
    go.AddComponent<Loading_Manager>();
    go.AddComponent<UnityAdsControl>();
    go.AddComponent<CrossPromoOldGUI>();
    return go;
  }

  /// <summary>
  /// Parent first, so localPosition is taken in the parent's space.
  /// </summary>
  static GameObject Make(string name, string tag, Vector3 localPosition, Transform parent = null)
  {
    GameObject go = new GameObject(name);
    go.tag = tag;
    go.transform.parent = parent;
    go.transform.localPosition = localPosition;
    return go;
  }

  /// <summary>
  /// An axis-aligned box of this size centred on the object; triggers take no part in collision
  /// events.
  /// </summary>
  static GameObject Box(GameObject go, Vector3 size, bool trigger = false)
  {
    Collider c = go.AddComponent<Collider>();
    c.size = size;
    c.isTrigger = trigger;
    return go;
  }

  static void MainMenu()
  {
    GameObject cam = Make("Main Camera", "MainCamera", new Vector3(0, 3, -20));
    cam.AddComponent<Camera>();
    // Menu View at the origin and Store View at z 30, where the Selector stands.
    cam.AddComponent<SmoothFollow>().targets = new[] { Make("Menu View", "Untagged", Vector3.zero).transform, Make("Store View", "Untagged", new Vector3(0, 0, 30)).transform };
    // Created before the Selector: on a first launch its Start makes the Music object that Selector.Start needs.
    Make("Menu", "Untagged", Vector3.zero).AddComponent<MenuMain>();
    GameObject selector = Make("Selector", "Untagged", new Vector3(0, 0, 30));
    string[] names = { "Red Racer", "Blue Buggy", "Green Monster" };
    Selector.SelectionObject[] cars = new Selector.SelectionObject[names.Length];
    for (int i = 0; i < names.Length; i++)
    {
      cars[i].name = names[i];
      cars[i].gameObject = Make(names[i], "Untagged", Vector3.zero, selector.transform);
    }
    selector.AddComponent<Selector>().objects = cars;
  }

  // Layout 0: car only; 1: car, trailer and crate, parking spots; 2: car and trailer, garages.
  static void Level(int layout)
  {
    GameObject car = Make("Car", "car", Vector3.zero);
    car.AddComponent<Rigidbody>();
    Box(car, new Vector3(1.2f, 0.6f, 2.2f));
    Car c = car.AddComponent<Car>();
    c.maxAngle = 30;
    c.maxTorque = 1500;
    c.brakeTorque = 100;
    c.turnSpeed = 60;
    string[] corners = { "Front Right", "Front Left", "Back Right", "Back Left" };
    WheelCollider[] w = new WheelCollider[4];
    for (int i = 0; i < 4; i++)
    {
      // Even i right (x 0.5), odd left, i below 2 front (z 0.7), in the order of corners and of
      // the wheel assignments below.
      Vector3 at = new Vector3(i % 2 == 0 ? 0.5f : -0.5f, -0.1f, i < 2 ? 0.7f : -0.7f);
      w[i] = Make(corners[i] + " Collider", "Untagged", at, car.transform).AddComponent<WheelCollider>();
      w[i].radius = 0.2f;
      GameObject model = Make(corners[i] + " Wheel", "Untagged", at, car.transform);
      model.transform.localEulerAngles = new Vector3(0, i % 2 == 0 ? 0 : 180, 0);
      model.AddComponent<Wheel>().wCollider = w[i];
      // One per wheel, 1.4 times as far out on z: front sensors at z 0.98, back at -0.98.
      Make("carsensor", "carsensor", new Vector3(at.x, 0, at.z * 1.4f), car.transform);
    }
    c.frontRight = w[0];
    c.frontLeft = w[1];
    c.backRight = w[2];
    c.backLeft = w[3];
    Make("hook", "hook", new Vector3(0, 0, -1.3f), car.transform);

    game g = Make("Game", "game", Vector3.zero).AddComponent<game>();
    g.timeLeft = 120;
    g.timerDelay = 2;
    // Only Music is registered, so these loads give blank Texture2D objects named as asked.
    g.connectedTex = Resources.Load("Connected", typeof(Texture2D)) as Texture2D;
    g.disConnectedTex = Resources.Load("Disconnected", typeof(Texture2D)) as Texture2D;
    foreach (string pad in new[] { "Single Joystick", "Gas Pad", "Brake Pad", "Connect Pad" })
      Make(pad, "Untagged", Vector3.zero).AddComponent<Joystick>();
    GameObject.Find("Connect Pad").AddComponent<GUITexture>();
    GameObject cam = Make("Main Camera", "MainCamera", new Vector3(0, 5, -10));
    cam.AddComponent<Camera>();
    cam.AddComponent<SmoothFollow>().target = car.transform;
    // Neither has a Rigidbody, so they report collisions only against a body such as the car.
    Box(Make("Cone", "cone", new Vector3(5, 0, 0)), new Vector3(0.5f, 1, 0.5f));
    Box(Make("Wall", "wall", new Vector3(-6, 0, 0)), new Vector3(1, 2, 6));

    if (layout == 0)
    {
      Box(Make("Parking Spot", "Untagged", new Vector3(0, 0, 12)), new Vector3(2, 1, 3), true).AddComponent<CarParkingSpot>();
      return;
    }
    // The trailer's box spans z -4.2 to -1.8 and the car's -1.1 to 1.1, so they start apart.
    GameObject trailer = Make("Trailer", "trailer", new Vector3(0, 0, -3));
    trailer.AddComponent<Rigidbody>();
    Box(trailer, new Vector3(1.2f, 0.6f, 2.4f)).AddComponent<Trailer>();
    for (int i = 0; i < 5; i++)
      Make("sensor", "sensor", i == 4 ? Vector3.zero : new Vector3(i % 2 == 0 ? 0.5f : -0.5f, 0, i < 2 ? 1.1f : -1.1f), trailer.transform);
    // 0.2 from the hook: a tap on the Connect Pad hitches it.
    GameObject guide = Make("Guide", "guide", new Vector3(0, 0, 1.5f), trailer.transform);
    guide.AddComponent<Rigidbody>();
    guide.AddComponent<Guide>().connectSpeed = 2;
    if (layout == 1)
    {
      // Its box (y 0.25 to 0.75) overlaps the trailer's (y -0.3 to 0.3); both have bodies, so they
      // register a collision in the first frame.
      GameObject crate = Make("Crate", "crate", new Vector3(0, 0.5f, -3));
      crate.AddComponent<Rigidbody>();
      Box(crate, new Vector3(0.8f, 0.5f, 0.8f)).AddComponent<Cargo>();
      Box(Make("Parking Spot", "Untagged", new Vector3(0, 0, 12)), new Vector3(2, 1, 3), true).AddComponent<CarParkingSpot>();
      Box(Make("Trailer Spot", "Untagged", new Vector3(0, 0, 7)), new Vector3(2, 1, 3), true).AddComponent<parkingspot>();
      return;
    }
    Box(Make("Car Garage", "Untagged", new Vector3(0, 0, 12)), new Vector3(2, 1, 3), true).AddComponent<Garage>().parkCar = true;
    Box(Make("Trailer Garage", "Untagged", new Vector3(0, 0, 7)), new Vector3(2, 1, 3), true).AddComponent<Garage>().parkTrailer = true;
    // Solid and without a body, spanning x 1.8 to 2.2 beside the trailer garage.
    Box(Make("Garage Wall", "garadge", new Vector3(2, 0, 7)), new Vector3(0.4f, 2, 3));
  }
}
