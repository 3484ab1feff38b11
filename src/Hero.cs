/// <summary>
/// Hero character data: hero kind, gender and a promo code.
/// </summary>
public class Hero : CharacterModel
{
	public Constants.Heroes Type;
	public Constants.Gender Gender;
	public string PromoCode;
}
