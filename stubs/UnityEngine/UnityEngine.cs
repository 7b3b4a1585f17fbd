// Stand-in for the Unity engine, which cannot be had here: only the UnityEngine members that the
// scripts in src/ call, each behaving as Unity's does for those callers. There are no scenes,
// frames or asset files: the loaded resources are the objects alive, and Destroy acts at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

#pragma warning disable CS0660, CS0661 // == and != compare as Unity's do; Equals stays the reference one

namespace UnityEngine
{
	public class Object
	{
		static readonly List<Object> alive = new List<Object>();
		bool destroyed;

		public string name { get; set; }

		public Object()
		{
			alive.Add(this);
		}

		internal static T[] Alive<T>() where T : Object => alive.OfType<T>().ToArray();

		static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj.destroyed;

		public static implicit operator bool(Object obj) => !IsNull(obj);
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			alive.Remove(obj);
			(obj as Component)?.gameObject.components.Remove((Component)obj);
		}

		// With no scene loads here there is nothing to survive; the call only marks the intent.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component { }

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		/// Adds each component and runs its Awake at once, as Unity does for an active object.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			foreach (Type type in components)
			{
				var component = (Component)Activator.CreateInstance(type);
				component.gameObject = this;
				this.components.Add(component);
				Call(component, "Awake", null);
			}
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		/// Calls the method of that name, private ones too, on each component; a method with no
		/// parameter ignores the value. An exception is logged, not thrown back to the sender.
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				received |= Call(component, methodName, value);
			}
			if (!received)
			{
				Debug.LogError($"SendMessage {methodName} has no receiver!");
			}
		}

		static bool Call(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public static class Resources
	{
		public static T[] LoadAll<T>(string path) where T : Object => Object.Alive<T>();

		public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.Alive<T>();
	}

	public static class Debug
	{
		public static void Log(object message) => Write("Log", message);

		public static void LogWarning(object message) => Write("Warning", message);

		public static void LogError(object message) => Write("Error", message);

		static void Write(string level, object message) => Console.WriteLine($"[{level}] {message}");
	}

	public static class JsonUtility
	{
		public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

		public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
	}

	public static class Random
	{
		public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
	}

	public static class Application
	{
		/// The process is the iOS player when UNITY_PLATFORM is IPhonePlayer, else the editor.
		public static bool isEditor => Environment.GetEnvironmentVariable("UNITY_PLATFORM") != "IPhonePlayer";
	}

	public enum RuntimeInitializeLoadType
	{
		AfterSceneLoad,
		BeforeSceneLoad
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}

namespace UnityEngine.iOS
{
	public class RemoteNotification { }
}
