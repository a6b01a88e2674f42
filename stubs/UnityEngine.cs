// Stand-in for the Unity engine (UnityEngine.dll), which is not rebuilt here: only the members that
// src/ and the example call. It keeps the live objects of the scene, their parents and active state;
// the example plays the engine's loop and sets what only the engine sets (internal members).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject with its components and its active state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.active = source.active;
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
					copy.Attach(component.Copy());
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
				gameObject.Remove();
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in GameObject.scene)
			{
				if (gameObject.active)
				{
					Component component = gameObject.components.Find(type.IsInstanceOfType);
					if (component != null)
						return component;
				}
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		// Every live object, in the order the scene made them.
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(gameObject => gameObject.active && gameObject.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls the method on every component that has it; the value is its one argument, if any.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName);
				try
				{
					if (method != null)
						method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}

		internal void Remove()
		{
			scene.Remove(this);
			transform.parent = null;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent("AudioSource") as AudioSource; }
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		/// <summary>
		/// Orientation only matters to a renderer, which this stand-in has not.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// For an orthographic camera looking straight down, as the top map's does.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			float height = 2 * orthographicSize;
			return new Vector3(eye.x + (position.x / Screen.width - 0.5f) * height * Screen.width / Screen.height, eye.y - position.z, eye.z + (position.y / Screen.height - 0.5f) * height);
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play()
		{
			Debug.Log(name + " plays its sound at volume " + volume);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity = new Quaternion();
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Application
	{
		internal static string levelToLoad;
		internal static bool quitting;

		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath { get; internal set; } = Path.Combine(Directory.GetCurrentDirectory(), "saves");

		/// <summary>
		/// The level loads once the event that asked for it is done.
		/// </summary>
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quitting = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Floor(float f)
		{
			return MathF.Floor(f);
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		/// <summary>
		/// The maximum is left out; an empty range gives min.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard
	{
	}
}
