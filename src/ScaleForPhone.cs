/*
 * On phones, sets all three axes to Scale times the current x scale, either at Start or when
 * ScaleNow is called.
 */
using UnityEngine;

public class ScaleForPhone: MonoBehaviour {
	public bool Preview;
	public float Scale = 1.0f;
	public bool ScaleOnStart = true;

	private void Start() {
		if (ScaleOnStart) {
			ScaleNow();
		}
	}

	public void ScaleNow() {
		if (Quality.IsPhone) {
			// Repeated calls compound: with Scale 2 and an x scale of 1, the first call gives 2
			// and the second gives 4.
			float scale = Scale * transform.localScale.x;
			transform.localScale = Vector3.one * scale;
		}
	}
}
