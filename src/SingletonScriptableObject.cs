using UnityEngine;

namespace FenmeFen
{
	/// <summary>
	/// Lazily finds the asset of type T among loaded resources and caches it in a static field. It
	/// logs an error when none or several exist, and falls back to a new in-memory instance when
	/// none is found.
	/// </summary>
	public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject, new()
	{
		private static T s_Instance;

		/// <summary>
		/// Gets the instance of this singleton.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (!s_Instance)
				{                    
					// Loading every T under Resources makes those assets visible to
					// FindObjectsOfTypeAll on the next line.
					Resources.LoadAll<T>(string.Empty);
					T[] _LoadedInstances = Resources.FindObjectsOfTypeAll<T>();

					if (_LoadedInstances.Length == 0)
					{
						Debug.LogError($"No asset of type \"{typeof(T).Name}\" has been found in loaded resources.");

					}
					else if (_LoadedInstances.Length > 1)
					{
						Debug.LogError($"There's more than one asset of type \"{typeof(T).Name}\" loaded in this project. We expect it to have a Singleton behaviour. Please remove other assets of that type from this project.");
					}

					s_Instance = (_LoadedInstances.Length > 0) ? _LoadedInstances[0] : CreateInstance<T>();                    
				}

				return s_Instance;
			}
		}
	}
}
