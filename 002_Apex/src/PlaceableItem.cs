using UnityEngine;

public class PlaceableItem : MonoBehaviour {
}
