/*
 * Component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class TextUtils: MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
