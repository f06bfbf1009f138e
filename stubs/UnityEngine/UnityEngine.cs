// Stand-in for the Unity 4 engine: only what src/Scripts and example/ call; no rendering, physics or sound.
using System;
using System.Collections.Generic;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Component component in copy.components)
			{
				foreach (FieldInfo field in component.GetType().GetFields(members))
				{
					object value = field.GetValue(component);
					int index = source.components.IndexOf(value as Component);
					if (value == source)
						field.SetValue(component, copy);
					else if (index >= 0)
						field.SetValue(component, copy.components[index]);
				}
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public Light light => GetComponent<Light>();
		public static GameObject Find(string name) => scene.Find(found => found.name == name);

		public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A message that no MonoBehaviour defines does nothing in this stub, whereas Unity by
		/// default logs an error when a message has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, members);
				if (component is MonoBehaviour && method != null)
					method.Invoke(component, value == null ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public GUIText guiText => gameObject.GetComponent<GUIText>();
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public Quaternion localRotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 up => rotation * Vector3.up;
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0);
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude => x * x + y * y + z * z;

		public void Normalize()
		{
			float magnitude = (float)Math.Sqrt(sqrMagnitude);
			this = magnitude > 1E-05f ? this / magnitude : zero;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);
		public static Vector3 operator *(Vector3 a, float d) => d * a;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion { value = Numerics.Quaternion.Identity };
		Numerics.Quaternion value;

		public static Quaternion Euler(float x, float y, float z)
		{
			float radians = (float)Math.PI / 180;
			return new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians) };
		}

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { value = a.value * b.value };

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Numerics.Vector3 rotated = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.value);
			return new Vector3(rotated.X, rotated.Y, rotated.Z);
		}
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Abs(float f) => Math.Abs(f);
	}

	public struct Color
	{
		public static readonly Color red = new Color { r = 1, a = 1 }, green = new Color { g = 1, a = 1 }, blue = new Color { b = 1, a = 1 }, white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public float r, g, b, a;

		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public class Collider : Component
	{
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Adds the whole motion with no collision. Unity's CharacterController stops at colliders.
		/// </summary>
		public void Move(Vector3 motion) => transform.position = transform.position + motion;
	}

	public class Animation : Component
	{
		public string playing;

		public void CrossFade(string animation) => playing = animation;
	}

	public class Light : Component
	{
		public Color color;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool mute, isPlaying;
		public AudioClip shot;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => shot = clip;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class GUIText : Component
	{
		public Material material = new Material();
		public int fontSize;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so this stub never adds the required component. Unity's
		/// AddComponent does add it.
		/// </summary>
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	public enum KeyCode
	{
		Space, UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		public static KeyCode[] keys = new KeyCode[0];

		public static bool anyKey => keys.Length > 0;
		public static bool GetKey(KeyCode key) => Array.IndexOf(keys, key) >= 0;
	}

	public static class Time
	{
		/// <summary>
		/// Stays fixed at 0.02 unless code assigns it. Unity sets it each frame from the elapsed
		/// time.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool quit;

		/// <summary>
		/// Only clears the scene and records the name, so callers must rebuild the level
		/// themselves. Unity loads the named scene's objects.
		/// </summary>
		public static void LoadLevel(string name)
		{
			GameObject.scene.Clear();
			loadedLevelName = name;
		}

		public static void Quit() => quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
