/*
 * Keeps registered bar objects under one container. Every frame, Update places each bar 9 units
 * along its entity's up axis and turns it away from the main camera. Entries whose entity or bar
 * has been destroyed are skipped, not removed.
 */
using System.Collections.Generic;
using Extensions;
using UnityEngine;

/// <summary>
/// Keeps health bars positioned above their entities, facing the camera.
/// </summary>
public class GameHealthBars : MonoSingleton<GameHealthBars> {
		
	
	
	private Dictionary<Transform, GameObject> _bars; 
	private Transform _container;

	// Use this for initialization
	void Awake() {
		_bars = new Dictionary<Transform, GameObject>();
		
		_container = new GameObject("Health Bar Container").transform;
		_container.position = Vector3.zero;

	}
	
	public void AddHealthBar(Transform entityTransform, GameObject bar) {
		bar.transform.parent = _container;
		// The indexer replaces any bar already registered for the same entity instead of throwing.
		_bars[entityTransform] = bar;
		
		bar.SetLayerRecursively(LayerMask.NameToLayer("Default"));
	}
	
	public void RemoveHealthBar(Transform entityTransform) {
		if (_bars.ContainsKey(entityTransform)) {
			_bars.Remove(entityTransform);
		}
	}
	
	// Update is called once per frame
	void Update () {
		foreach (var pair in _bars) {
			if (!pair.Key || !pair.Value) {
				continue;
			}
			
			pair.Value.transform.position = pair.Key.position + pair.Key.up * 9;
			pair.Value.transform.rotation = Quaternion.LookRotation(pair.Value.transform.position - Camera.main.transform.position);
		}
	}
}
