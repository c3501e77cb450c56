// Stand-in for the Unity engine: objects, components and assets, kept in one plain scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>A destroyed object tests false, as the engine's do.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>Takes effect at the end of the frame; Destroy(null) does nothing.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.destroyQueue.Add(obj);
			}
		}

		/// <summary>Copies the GameObject of the original, with all its components, into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Object result = copy;
			// Children of the source are left out here, while Unity's Instantiate copies the whole
			// hierarchy below it.
			foreach (Component c in source.components.Skip(1))
			{
				Component k = (Component)c.MemberwiseClone();
				k.id = ++lastId;
				k.gameObject = copy;
				Behaviour b = k as Behaviour;
				if (b != null)
				{
					b.awoken = b.started = false;
				}
				copy.components.Add(k);
				if (c == original)
				{
					result = k;
				}
			}
			return result;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Live.SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, activeSelf = true;

		/// <summary>
		/// Any string is accepted here; Unity throws when the tag is not defined in the project.
		/// </summary>
		public string tag { get; set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			tag = "Untagged";
			transform = AddComponent<Transform>();
			if (inScene)
			{
				Engine.objects.Add(this);
			}
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool live { get { return inScene && !destroyed && activeInHierarchy; } }

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a path through parents separated
		/// by '/'.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Live.FirstOrDefault(o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live.FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live.Where(o => o.tag == tag).ToArray(); }

		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			bool wasLive = live;
			activeSelf = value;
			if (wasLive != live)
			{
				Engine.NotifyTree(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public T GetComponent<T>()
		{
			return components.Where(c => c).OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c && c.GetType().Name == type);
		}

		public T[] GetComponentsInChildren<T>()
		{
			if (!activeInHierarchy)
			{
				return new T[0];
			}
			return components.Where(c => c).OfType<T>()
				.Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value != isEnabled && awoken && gameObject.live)
				{
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
				}
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now, the rest in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Adds only the parent's position and ignores the parent's rotation and scale, both of
		/// which Unity applies when mapping local to world positions.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keep = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = keep;
			}
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			// A disabled camera still qualifies here; Unity's main returns only an enabled camera
			// tagged MainCamera.
			get { return Engine.Live.Where(o => o.tag == "MainCamera").Select(o => o.camera).FirstOrDefault(c => c); }
		}

		/// <summary>Orthographic: the screen's centre is the camera's position and its height spans twice orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		/// <summary>A unit square at the object's position, scaled with it.</summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>A unit cube at the object's position, scaled with it.</summary>
		internal Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
	}

	/// <summary>A text placed by its viewport position, the top left corner of the text.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		/// <summary>0 is the font's own size, 16 pixels.</summary>
		public int fontSize;

		public Rect GetScreenRect()
		{
			float size = fontSize == 0 ? 16 : fontSize;
			string[] lines = text.Split('\n');
			float width = lines.Max(l => l.Length) * size / 2, height = lines.Length * size;
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width, p.y * Screen.height - height, width, height);
		}
	}

	/// <summary>A texture centred on its viewport position, its size the viewport share in localScale.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class Material : Object { }

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle GetStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}
}
