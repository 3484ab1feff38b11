/*
 * A door with the rooms it belongs to and a cost that GetCost returns.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	public Room[] Rooms = new Room[0];
	public int Cost;

	public int GetCost() {
		return Cost;
	}
}
