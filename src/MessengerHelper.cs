/*
 * Persistent component that calls Messenger.Cleanup whenever it is enabled, and destroys itself in
 * edit mode or when the application quits.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void OnEnable()
	{
		Messenger.Cleanup();
	}

	public void OnDisable()
	{
		// We should be keeping this around forever
	}

	public void OnDrawGizmos()
	{
		if (!Application.isPlaying) {
			DestroyImmediate(gameObject);
		}
	}

	public void OnApplicationQuit()
	{
		Destroy(gameObject);
	}
}
