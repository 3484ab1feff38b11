/*
 * Weapon kind data: damage range, cost, UI texture, health and loss per fire.
 */
using ClientSDK.Renrevel;

public class WeaponSpec : DataObject
{
	public string Id { get; set; }
	public string Name;
	public string Description;
	public float MinDamage;
	public float MaxDamage;
	public int Cost;
	public string UITexture;
	public float Health;
	public float HealthLostPerFire;
}
