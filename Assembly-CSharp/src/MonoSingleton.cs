using System.Linq;
using UnityEngine;

/// <summary>
/// Gives the scene's one T, and makes a GameObject that holds one when the scene has none.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = FindObjectsOfType<T>().FirstOrDefault() ?? new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
