using UnityEngine;

/// <summary>
/// One instance a type: Instance finds the scene's object, or makes one when the scene has none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	// Raised by GameManager when the last tagged object is gone; Instance then gives null.
	protected static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (applicationIsQuitting)
				return null;

			if (!instance)
			{
				instance = (T) FindObjectOfType(typeof(T));
				if (!instance)
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
