using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T s_instance;

	/// <summary>
	/// The one in the scene, else a new GameObject carrying T.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (s_instance == null) s_instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
			return s_instance;
		}
	}
}
