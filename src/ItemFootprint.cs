/*
 * Sizes a footprint marker to an item's combined box-collider bounds and attaches it at the item's
 * origin. SetValid then shows the green or red child.
 */
using UnityEngine;

public class ItemFootprint : MonoBehaviour {
	public GameObject Container;
	public GameObject Green;
	public GameObject Red;

	public void Init(PlaceableItem item) {
		var b = new Bounds();
		
		var hasBounds = false;
		
		foreach (var c in item.gameObject.GetComponentsInChildren<BoxCollider>()) {
			if (!hasBounds) {
				b = c.bounds;
			} else {
				b.Encapsulate(c.bounds);
			}
			hasBounds = true;
		}		
		
		// Item size is divided by this object's own collider size. For example, an item 4 wide
		// over a collider 2 wide gives 2, which becomes 2.4 with the margin.
		var xScale = b.size.x / collider.bounds.size.x;
		var zScale = b.size.z / collider.bounds.size.z;
		
		Container.transform.localScale = new Vector3(xScale * 1.2f, 1.0f, zScale * 1.2f);
		
		transform.parent = item.transform;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.Euler(Vector3.zero);
	}
	
	public void SetValid(bool valid) {
		Green.SetActive(valid);
		Red.SetActive(!valid);
	}
}
