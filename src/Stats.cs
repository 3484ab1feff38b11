/*
 * Holds an entity's health, set from StartingHealth in Start, and raises events as damage and
 * healing change it.
 */
using UnityEngine;

public class Stats : MonoBehaviour
{
	public string Id;
	public string Name;
	public float StartingHealth;

	public float Health { get; private set; }

	public event Callback<Stats, float, bool> EntityDamaged;
	public event Callback<Stats, float> EntityHealed;
	public event Callback<Stats, Entity[], Item> EntityDied;

	void Start()
	{
		Health = StartingHealth;
	}

	public void TakeDamage(float damage, bool crit, Item weapon)
	{
		// Only a hit that takes Health from above 0 to 0 or below raises EntityDied. Every other
		// hit raises EntityDamaged, including a hit that lands before Start has set Health.
		bool wasAlive = Health > 0;
		Health -= damage;
		if (wasAlive && Health <= 0)
		{
			if (EntityDied != null) EntityDied(this, new Entity[0], weapon);
		}
		else if (EntityDamaged != null) EntityDamaged(this, damage, crit);
	}

	public void Heal(float amount)
	{
		Health += amount;
		if (EntityHealed != null) EntityHealed(this, amount);
	}
}
