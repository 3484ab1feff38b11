/*
 * Keeps the party list. AddToParty appends a hero and then raises PartyMemberAdded for it.
 */
using System.Collections.Generic;

public class HeroManager : MonoSingleton<HeroManager>
{
	public readonly List<HeroBase> Party = new List<HeroBase>();

	public event Callback<HeroBase> PartyMemberAdded;

	public void AddToParty(HeroBase hero)
	{
		Party.Add(hero);
		if (PartyMemberAdded != null) PartyMemberAdded(hero);
	}
}
