// A plain stand-in for the Unity engine: only what the scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	public static List<GameObject> roots = new List<GameObject>();

	public static Action<string> build;

	public static string pending;

	public static List<GameObject> All()
	{
		return roots.SelectMany(root => root.Tree()).ToList();
	}

	static List<T> Components<T>()
	{
		return All().SelectMany(g => g.components).OfType<T>().ToList();
	}

	public static void Frame()
	{
		foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
		{
			behaviour.Step();
		}
		foreach (Rigidbody body in Components<Rigidbody>())
		{
			Move(body);
		}
		if (pending != null)
		{
			string scene = pending;
			pending = null;
			roots.Clear();
			build(scene);
		}
	}

	static void Move(Rigidbody body)
	{
		Transform transform = body.transform;
		Collider own = body.gameObject.GetComponent<Collider>();
		body.velocity.y -= 9.81f * Time.deltaTime;
		transform.position += body.velocity * Time.deltaTime;
		foreach (Collider other in Components<Collider>())
		{
			if (other == own || !own.Overlaps(other))
			{
				continue;
			}
			// touched is never cleared, so each collider sends its enter message once for the life
			// of the body, and only to one side; Unity sends enter again after contact ends and
			// notifies both objects.
			bool first = body.touched.Add(other);
			if (other.isTrigger)
			{
				if (first)
				{
					other.SendMessage("OnTriggerEnter", own);
				}
				continue;
			}
			if (first)
			{
				body.SendMessage("OnCollisionEnter", new Collision(other.gameObject));
			}
			float sink = other.transform.position.y + other.size.y / 2 - (transform.position.y - own.size.y / 2);
			if (sink < 0.25f)
			{
				transform.position += new Vector3(0, sink, 0);
				body.velocity.y = 0;
			}
		}
	}
}

public class Object
{
	public virtual string name { get; set; }

	/// <summary>
	/// Removes at once, unlike Unity, which destroys at the end of the frame.
	/// </summary>
	public static void Destroy(Object target)
	{
		Component component = target as Component;
		if (component != null)
		{
			component.gameObject.components.Remove(component);
			return;
		}
		Transform parent = ((GameObject)target).transform.parent;
		(parent == null ? Engine.roots : parent.children).Remove((GameObject)target);
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = Copy((GameObject)original);
		copy.name = original.name + "(Clone)";
		copy.transform.localPosition = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	static GameObject Copy(GameObject original)
	{
		GameObject copy = new GameObject(original.name) { tag = original.tag };
		copy.transform.localPosition = original.transform.localPosition;
		copy.transform.rotation = original.transform.rotation;
		foreach (Component component in original.components)
		{
			Component added = copy.Add((Component)Activator.CreateInstance(component.GetType()));
			// Only public fields are copied, with arrays cloned shallowly; Unity's Instantiate
			// also copies serialized private fields.
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(component);
				field.SetValue(added, value is Array ? ((Array)value).Clone() : value);
			}
		}
		foreach (GameObject child in original.transform.children)
		{
			Copy(child).transform.parent = copy.transform;
		}
		return copy;
	}
}

public class GameObject : Object
{
	public string tag;

	public Transform transform;

	public List<Component> components = new List<Component>();

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform { gameObject = this };
		Engine.roots.Add(this);
	}

	public Renderer renderer
	{
		get { return GetComponent<Renderer>(); }
	}

	internal IEnumerable<GameObject> Tree()
	{
		return new[] { this }.Concat(transform.children.SelectMany(child => child.Tree()));
	}

	internal Component Add(Component component)
	{
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T AddComponent<T>() where T : Component, new()
	{
		return (T)Add(new T());
	}

	public T GetComponent<T>() where T : Component
	{
		return (T)GetComponent(typeof(T));
	}

	public Component GetComponent(Type type)
	{
		return components.Find(type.IsInstanceOfType);
	}

	public Component GetComponent(string type)
	{
		return components.Find(component => component.GetType().Name == type);
	}

	public Component GetComponentInChildren(Type type)
	{
		return Tree().Select(g => g.GetComponent(type)).FirstOrDefault(component => component != null);
	}

	public void SendMessage(string method, object value = null)
	{
		foreach (Component component in components.ToArray())
		{
			MethodInfo info = component.GetType().GetMethod(method);
			if (info != null)
			{
				info.Invoke(component, info.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public static GameObject Find(string name)
	{
		return Engine.All().Find(g => g.name == name);
	}

	public static GameObject[] FindGameObjectsWithTag(string tag)
	{
		return Engine.All().Where(g => g.tag == tag).ToArray();
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }

	public Transform transform
	{
		get { return gameObject.transform; }
	}

	public override string name
	{
		get { return gameObject.name; }
	}

	public AudioSource audio
	{
		get { return gameObject.GetComponent<AudioSource>(); }
	}

	public Rigidbody rigidbody
	{
		get { return gameObject.GetComponent<Rigidbody>(); }
	}

	public Component GetComponent(string type)
	{
		return gameObject.GetComponent(type);
	}

	public void SendMessage(string method, object value = null)
	{
		gameObject.SendMessage(method, value);
	}
}

public class MonoBehaviour : Component
{
	bool started;

	IEnumerator routine;

	float wait;

	internal void Step()
	{
		if (!started)
		{
			started = true;
			routine = Call("Start") as IEnumerator;
		}
		Call("Update");
		wait -= Time.deltaTime;
		if (wait <= 0 && routine != null && routine.MoveNext())
		{
			wait = routine.Current is WaitForSeconds delay ? delay.seconds : 0;
		}
	}

	object Call(string method)
	{
		MethodInfo info = GetType().GetMethod(method, Type.EmptyTypes);
		return info == null ? null : info.Invoke(this, null);
	}
}

public class Transform : Component
{
	public Vector3 localPosition;

	public Quaternion rotation = Quaternion.identity;

	public List<GameObject> children = new List<GameObject>();

	Transform parentTransform;

	public Transform parent
	{
		get { return parentTransform; }
		// Keeps the local position and needs a non-null parent, unlike Unity, whose parent setter
		// keeps the world position and accepts null.
		set
		{
			parentTransform = value;
			Engine.roots.Remove(gameObject);
			value.children.Add(gameObject);
		}
	}

	public Vector3 position
	{
		get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
		set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
	}

	public void Translate(Vector3 amount)
	{
		position += rotation * amount;
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator -(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3 operator *(Vector3 a, float scale)
	{
		return new Vector3(a.x * scale, a.y * scale, a.z * scale);
	}
}

public struct Quaternion
{
	public float x, y, z, w;

	public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

	public Quaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	// Degrees about z, then x, then y.
	public static Quaternion Euler(float x, float y, float z)
	{
		return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
	}

	static Quaternion Turn(float x, float y, float z, float degrees)
	{
		float half = degrees * MathF.PI / 360;
		float sin = MathF.Sin(half);
		return new Quaternion(x * sin, y * sin, z * sin, MathF.Cos(half));
	}

	public Quaternion Inverse()
	{
		return new Quaternion(-x, -y, -z, w);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b)
	{
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
		return new Vector3(turned.x, turned.y, turned.z);
	}
}

public struct Color
{
	public float r, g, b;

	public Color(float r, float g, float b)
	{
		this.r = r;
		this.g = g;
		this.b = b;
	}

	public static readonly Color green = new Color(0, 1, 0);

	public static readonly Color cyan = new Color(0, 1, 1);

	public static readonly Color yellow = new Color(1, 1, 0);
}

public class TextAsset : Object
{
	public string text;
}

public class Texture : Object
{
}

public class AudioClip : Object
{
}

public class TextMesh : Component
{
	public string text;
}

// A sound device is a device: nothing plays.
public class AudioSource : Component
{
	public AudioClip clip;

	public void PlayDelayed(float delay)
	{
	}
}

public class Renderer : Component
{
	public Material[] materials { get; } = { new Material() };

	/// <summary>
	/// Returns the shared material itself; Unity's material gives the renderer its own copy first.
	/// </summary>
	public Material material
	{
		get { return materials[0]; }
	}
}

public class Material
{
	public Dictionary<string, object> properties = new Dictionary<string, object>();

	public void SetTexture(string property, Texture texture)
	{
		properties[property] = texture;
	}

	public void SetColor(string property, Color color)
	{
		properties[property] = color;
	}
}

public class Rigidbody : Component
{
	public Vector3 velocity;

	internal HashSet<Collider> touched = new HashSet<Collider>();
}

// A box of the given size around the object's position; rotation is ignored.
public class Collider : Component
{
	public bool isTrigger;

	public Vector3 size;

	public bool Overlaps(Collider other)
	{
		Vector3 gap = transform.position - other.transform.position;
		return MathF.Abs(gap.x) * 2 < size.x + other.size.x && MathF.Abs(gap.y) * 2 < size.y + other.size.y && MathF.Abs(gap.z) * 2 < size.z + other.size.z;
	}
}

public class Collision
{
	public GameObject gameObject;

	public Collision(GameObject gameObject)
	{
		this.gameObject = gameObject;
	}
}

public class WaitForSeconds
{
	public float seconds;

	public WaitForSeconds(float seconds)
	{
		this.seconds = seconds;
	}
}

// Text files, blank PNGs and silent WAVs under Assets/Resources beside the program, else the host's prefabs.
public static class Resources
{
	static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	public static void Add(GameObject prefab)
	{
		Engine.roots.Remove(prefab);
		prefabs[prefab.name] = prefab;
	}

	public static Object Load(string path)
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Assets/Resources", path);
		if (File.Exists(file + ".txt"))
		{
			return new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
		}
		if (File.Exists(file + ".png"))
		{
			return new Texture { name = path };
		}
		return File.Exists(file + ".wav") ? new AudioClip { name = path } : prefabs.GetValueOrDefault(path);
	}
}

public static class Application
{
	public static void LoadLevel(string name)
	{
		Engine.pending = name;
	}
}

public static class Debug
{
	public static void Log(object message)
	{
		Console.WriteLine(message);
	}
}

public static class Mathf
{
	public static float Floor(float value)
	{
		return MathF.Floor(value);
	}
}

public static class Time
{
	/// <summary>
	/// Fixed for every frame, unlike Unity, where it is the time the last frame took.
	/// </summary>
	public static float deltaTime = 0.02f;
}
