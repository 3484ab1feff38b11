public class Weapon : Item
{
	public WeaponSpec Spec;
	public float Health;

	public void Fire(Entity wielder)
	{
		Health -= Spec.HealthLostPerFire;
		Messenger.Broadcast("WeaponFired", wielder, this);
	}
}
