/*
 * Polls the screen every 0.3 seconds from a coroutine and invokes the static OnScreenSizeChanged
 * callback when the width or height changes.
 */
using System;
using System.Collections;
using UnityEngine;

public class ScreenSizeMonitor: MonoBehaviour {
	public static Action OnScreenSizeChanged;

	private float _width;
	private float _height;

	private void Awake() {
		DontDestroyOnLoad(this);
		// Seeding with the starting size keeps the first poll from firing the callback.
		_width = Screen.width;
		_height = Screen.height;

		StartCoroutine(Monitor());
	}

	private IEnumerator Monitor() {
		while (true) {
			if (Screen.width != _width
				|| Screen.height != _height) {
				_width = Screen.width;
				_height = Screen.height;
				if (OnScreenSizeChanged != null) {
					OnScreenSizeChanged();
				}
			}
			yield return new WaitForSeconds(0.3f);
		}	
	}
}
