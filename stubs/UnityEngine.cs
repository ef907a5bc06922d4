// A plain stand-in for the Unity engine, which is not rebuilt here: only the parts of UnityEngine,
// UnityEngine.UI, UnityEngine.SceneManagement and UnityEngine.EventSystems that the scripts in src/ and
// stubs/iTween.cs call, and the few fields that example/ sets in the engine's place. It renders and plays
// nothing; its raycast tests boxes alone.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	}

	/// <summary>
	/// Holds the Euler angles it is made from: nothing here needs quaternion maths.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public class GameObject
	{
		/// <summary>
		/// The objects of the loaded scene. Each new object joins it; the example empties it to swap scenes.
		/// </summary>
		public static readonly List<GameObject> loaded = new List<GameObject> ();
		public readonly List<Component> components = new List<Component> ();
		public readonly Transform transform = new Transform ();
		public string name;
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			loaded.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// An active object of that name in the loaded scene; inactive ones are not found, as in the engine.
		/// </summary>
		public static GameObject Find (string name)
		{
			return loaded.Find (o => o.activeSelf && o.name == name);
		}
	}

	/// <summary>
	/// Nothing here has a parent, so the local rotation and the rotation are one.
	/// </summary>
	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (0, 0, 0);
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		/// <summary>
		/// The angles of the rotation, each from 0 up to 360 as the engine gives them.
		/// </summary>
		public Vector3 localEulerAngles {
			get {
				Vector3 a = rotation.eulerAngles;
				return new Vector3 ((a.x % 360 + 360) % 360, (a.y % 360 + 360) % 360, (a.z % 360 + 360) % 360);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public static void Destroy (Component component)
		{
			component.gameObject.components.Remove (component);
		}
	}

	/// <summary>
	/// The example's frame loop finds Start and Update by name and calls them.
	/// </summary>
	public class MonoBehaviour : Component
	{
	}

	/// <summary>
	/// A box of the given size centred on its object's position.
	/// </summary>
	public class BoxCollider : Component
	{
		public bool enabled = true;
		public Vector3 size;
	}

	public class Camera : Component
	{
		/// <summary>
		/// The scene's main camera, named by the example when it builds the scene.
		/// </summary>
		public static Camera main;

		/// <summary>
		/// Nothing is rendered, so the screen point is taken as the world point under the pointer: the ray
		/// starts at the camera and heads through that point.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point)
		{
			Vector3 from = transform.position;
			return new Ray (from, new Vector3 (point.x - from.x, point.y - from.y, point.z - from.z));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			float length = (float)Math.Sqrt (direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			this.origin = origin;
			this.direction = new Vector3 (direction.x / length, direction.y / length, direction.z / length);
		}
	}

	public struct RaycastHit
	{
		public BoxCollider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled box of an active object on a layer in layerMask that the ray enters within
		/// maxDistance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit ();
			float nearest = maxDistance;
			foreach (GameObject o in GameObject.loaded) {
				BoxCollider box = o.GetComponent<BoxCollider> ();
				if (box == null || !box.enabled || !o.activeSelf || (layerMask & (1 << o.layer)) == 0) {
					continue;
				}
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float a = (o.transform.position [i] - box.size [i] / 2 - ray.origin [i]) / ray.direction [i];
					float b = (o.transform.position [i] + box.size [i] / 2 - ray.origin [i]) / ray.direction [i];
					enter = Math.Max (enter, Math.Min (a, b));
					leave = Math.Min (leave, Math.Max (a, b));
				}
				if (enter >= 0 && enter <= leave && enter < nearest) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>
		/// Set by the example for the one frame in which the mouse is released.
		/// </summary>
		public static bool mouseReleased;

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseReleased;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// A blank placeholder: a name and no sound.
	/// </summary>
	public class AudioClip
	{
		public string name;
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds)
		{
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame step, set by the example.
		/// </summary>
		public static float deltaTime;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	/// <summary>
	/// Holds the action that the scene binds to its click, as the engine's inspector does.
	/// </summary>
	public class Button : Component
	{
		public Action onClick;
	}

	public class Image : Component
	{
	}

	public class RawImage : Component
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The scene asked for, which the example loads when the frame ends, as the engine does.
		/// </summary>
		public static string requested;

		public static void LoadScene (string name)
		{
			requested = name;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Component
	{
		public GameObject currentSelectedGameObject;
	}
}
