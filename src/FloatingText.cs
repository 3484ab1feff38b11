/*
 * Shows a text prefab at a world position and animates it until it is destroyed. Display looks up
 * the prefab by id and creates it under a new parent object placed at that position. The position
 * is recorded against the parent, and Display then starts either a stamp tween or a float tween on
 * the child. A stamp shrinks the child from StampScale to 1 while fading it in, then hands off to
 * Float through OnComplete. Float raises the child by FloatDistance in local space and fades it
 * out, and DestroyFloater then forgets the parent and destroys it. Each frame, LateUpdate puts
 * every parent back at its recorded position and turns it away from the main camera.
 */
using System.Collections.Generic;
using System.Linq;
using Extensions;
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// Displays floating text at positions in 3d space. 
/// </summary>
public class FloatingText : MonoSingleton<FloatingText> {
	public float FloatTime;
	public float FloatDistance;
	public float StampTime;
	public float StampScale;
		
	[System.Serializable]
	public class Floater {
		public string Id;
		public GameObject TextPrefab;
	}
	
	public Floater[] Entries;
	
	
	private Transform _floatContainer;	
	/// <summary>
	/// Keyed by each floater's parent transform, holding the world position that LateUpdate applies
	/// to it every frame.
	/// </summary>
	private Dictionary<Transform, Vector3> _positions; 

	// Use this for initialization
	void Awake() {
		_floatContainer = new GameObject("Float Container").transform;
		_floatContainer.parent = this.transform;
		
		_positions = new Dictionary<Transform, Vector3>();
	}
	
	void LateUpdate() {
		foreach (Transform floater in _floatContainer) {
			if (!floater) {
				continue;
			}
			
			Vector3 p;
			// A parent with no recorded position is left where it is.
			if (_positions.TryGetValue(floater, out p)) {
				PositionFloater(floater, p);
			}
		}
	}
	
	void PositionFloater(Transform floater, Vector3 position) {
		floater.position = position;
		// The rotation is built from the camera-to-floater direction, so forward points away from
		// the camera.
		floater.rotation = Quaternion.LookRotation(floater.position - Camera.main.transform.position);
	}
	
	public void Display(string id, string text, Vector3 position, bool stampIn = false) {
		// An unknown id returns before anything is created.
		var entry = Entries.FirstOrDefault(x => x.Id == id);
		if (entry == null) {
			return;
		}
		
		var textEntry = Instantiate(entry.TextPrefab) as GameObject;
		var parent = new GameObject("Floater - " + text);
		
		textEntry.transform.parent = parent.transform;
		textEntry.transform.localPosition = Vector3.zero;
		textEntry.SetLayerRecursively(LayerMask.NameToLayer("Default"));
		
		var s = textEntry.GetComponentInChildren<SpriteText>();
		if (s != null) {
			s.Text = text;
		}
		
		parent.transform.parent = _floatContainer;
		parent.transform.position = position;
		
		// Each call creates a new parent, so this Add never meets a duplicate key.
		_positions.Add(parent.transform, position);
		
		PositionFloater(parent.transform, position);
		
		if (stampIn) {
			Stamp(textEntry);
		} else {
			Float(textEntry);
		}
	}
	
	void Stamp(GameObject floater) {
		var textSprite = floater.GetComponentInChildren<SpriteText>();
		if (textSprite) {
			var c = textSprite.Color;
			c.a = 0;
			textSprite.Color = c;
			c.a = 1;
			// The alpha reaches 1 at three quarters of StampTime; for example, a StampTime of 0.4
			// gives 0.3 s.
			HOTween.To(textSprite, StampTime * 0.75f, new TweenParms().Prop("Color", c).Ease(EaseType.EaseInCubic));
		}
		
		floater.transform.localScale = Vector3.one * StampScale;

		HOTween.To(floater.transform, StampTime, new TweenParms()
			.Prop("localScale", Vector3.one)
			.Ease(EaseType.EaseInSine)
			.OnComplete(Float, floater));		
	}
	
	void Float(TweenEvent data) {
		var target = (data.parms as object[])[0] as GameObject;
		if (target) {
			Float(target);
		}
	}
	
	void Float(GameObject floater) {
		var textSprite = floater.GetComponentInChildren<SpriteText>();
		if (textSprite) {
			var c = textSprite.Color;
			c.a = 0;
			// The fade ends just before the rise ends, at 0.95 × FloatTime.
			HOTween.To(textSprite, FloatTime * 0.95f, new TweenParms().Prop("Color", c).Ease(EaseType.EaseInCubic));
		}
		
		HOTween.To(floater.transform, FloatTime, new TweenParms()
			.Prop("localPosition", new Vector3(0, FloatDistance, 0))
			.Ease(EaseType.Linear)
			.OnComplete(DestroyFloater, floater));
	}
	
	void DestroyFloater(TweenEvent data) {
		var floater = (data.parms as object[])[0] as GameObject;
		
		if (!floater) {
			Debug.Log("Lost a floater?!");
			return;
		}
		
		if (floater) {
			// Display recorded the parent, so the parent is the key removed here.
			_positions.Remove(floater.transform.parent ? floater.transform.parent : floater.transform);
			
			if (floater.transform.parent) {
				Destroy(floater.transform.parent.gameObject);
			} else {
				Destroy(floater);
			}
		}
	}
}
