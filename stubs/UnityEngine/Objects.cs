// Stand-in for Unity's engine (UnityEngine), not a rebuild: objects, components and the hierarchy that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public class Object
  {
    internal bool destroyed;

    public string name { get; set; }

    public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

    public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }

    /// <summary>
    /// Casts to GameObject, so a component throws InvalidCastException here, while Unity accepts
    /// one and keeps its GameObject.
    /// </summary>
    public static void DontDestroyOnLoad(Object o) { ((GameObject)o).keep = true; }

    /// <summary>
    /// Only GameObjects can be copied here, and copied components are shallow copies whose
    /// references still point at the original's objects; Unity instantiates components too and
    /// remaps references inside the copied hierarchy.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
      GameObject go = ((GameObject)original).Clone(null);
      go.name = original.name + "(Clone)";
      go.transform.position = position;
      go.transform.rotation = rotation;
      go.Awaken();
      return go;
    }

    internal Object Copy() { return (Object)MemberwiseClone(); }
  }

  public class GameObject : Object
  {
    internal List<Component> components = new List<Component>();
    internal bool asset = Engine.buildingAsset, keep, active = true;

    /// <summary>
    /// Any string is accepted, while Unity throws for a tag that is not defined.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    public Transform transform { get; private set; }
    public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    public Collider collider { get { return GetComponent<Collider>(); } }
    public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

    public GameObject(string name)
    {
      this.name = name;
      transform = AddComponent<Transform>();
      if (!asset) Engine.objects.Add(this);
    }

    /// <summary>
    /// Matches the whole name only; Unity also takes a path with slashes.
    /// </summary>
    public static GameObject Find(string name) { return Engine.objects.Find(o => o.activeInHierarchy && o.name == name); }

    public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag); }

    public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray(); }

    public T GetComponent<T>() where T : Component
    {
      foreach (Component c in components) if (c is T t) return t;
      return null;
    }

    public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray(); }

    public T AddComponent<T>() where T : Component, new()
    {
      T c = new T();
      c.gameObject = this;
      c.name = name;
      components.Add(c);
      // Awake runs even on an inactive object, which Unity delays until the object is activated.
      if (!asset) Engine.Call(c, "Awake");
      return c;
    }

    /// <summary>
    /// No OnEnable or OnDisable is sent here or when enabled changes, unlike Unity.
    /// </summary>
    public void SetActive(bool value) { active = value; }

    internal GameObject Clone(Transform parent)
    {
      GameObject go = new GameObject(name);
      go.tag = tag;
      go.active = active;
      go.transform.parent = parent;
      go.transform.localPosition = transform.localPosition;
      go.transform.localRotation = transform.localRotation;
      foreach (Component c in components)
      {
        if (c is Transform) continue;
        Component k = (Component)c.Copy();
        k.gameObject = go;
        go.components.Add(k);
      }
      foreach (Transform child in transform.children) child.gameObject.Clone(go.transform);
      return go;
    }

    internal void Awaken()
    {
      foreach (Component c in components.ToArray()) Engine.Call(c, "Awake");
      foreach (Transform child in transform.children.ToArray()) child.gameObject.Awaken();
    }
  }

  public class Component : Object
  {
    internal bool started;

    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
    public Collider collider { get { return gameObject.collider; } }

    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
  }

  public class Behaviour : Component
  {
    public bool enabled { get; set; } = true;
  }

  public class MonoBehaviour : Behaviour { }

  public class Transform : Component
  {
    Transform parentTransform;
    internal List<Transform> children = new List<Transform>();

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;

    // Setting the parent keeps the world pose, as in Unity.
    public Transform parent
    {
      get { return parentTransform; }
      set
      {
        Vector3 p = position;
        Quaternion r = rotation;
        if (parentTransform != null) parentTransform.children.Remove(this);
        parentTransform = value;
        if (value != null) value.children.Add(this);
        position = p;
        rotation = r;
      }
    }

    public Vector3 position
    {
      get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
      set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
    }

    public Quaternion rotation
    {
      get { return parent == null ? localRotation : parent.rotation * localRotation; }
      set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }

    public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
    public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
    public Vector3 up { get { return rotation * Vector3.up; } }

    public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
  }

  // Physics is not simulated: bodies keep what the host gives them.
  public class Rigidbody : Component
  {
    public Vector3 velocity, centerOfMass;
    public bool isKinematic;
  }

  // An axis-aligned box round the object's position.
  public class Collider : Component
  {
    public Vector3 size = Vector3.one;
    public bool isTrigger;

    public Bounds bounds { get { return new Bounds(transform.position, size); } }
  }

  public class WheelCollider : Component
  {
    /// <summary>
    /// Plain fields: rpm is never computed, unlike Unity's wheel.
    /// </summary>
    public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.1f, rpm;
  }

  public class Collision
  {
    public GameObject gameObject;
  }

  public struct RaycastHit
  {
    public Vector3 point;
  }

  public static class Physics
  {
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
    {
      hit = new RaycastHit();
      float nearest = maxDistance;
      bool found = false;
      foreach (GameObject go in Engine.objects)
      {
        Collider c = go.collider;
        float d;
        if (go.activeInHierarchy && c && c.bounds.IntersectRay(origin, direction.normalized, out d) && d <= nearest)
        {
          nearest = d;
          found = true;
        }
      }
      if (found) hit.point = origin + direction.normalized * nearest;
      return found;
    }
  }

  public class Camera : Behaviour
  {
    public static Camera main
    {
      get { return Engine.objects.Find(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>())?.GetComponent<Camera>(); }
    }
  }

  public class Texture : Object { }

  public class Texture2D : Texture { }

  public class GUITexture : Behaviour
  {
    public Texture texture;
  }

  public class HideInInspector : Attribute { }

  public class SerializeField : Attribute { }

  public class AddComponentMenu : Attribute
  {
    public AddComponentMenu(string menuName) { }
  }
}
