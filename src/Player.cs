/*
 * The local player's cash and inventory. Awake makes the newest instance LocalPlayer.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public static Player LocalPlayer { get; private set; }

	public int Cash;
	public Inventory Inventory = new Inventory();

	void Awake() {
		LocalPlayer = this;
	}
}
