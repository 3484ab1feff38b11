/*
 * Picks the first party hero of the given kind and passes it to the HUD's party panel and
 * selected-hero panel. On a double click it also moves the main camera over that hero, keeping the
 * camera's z.
 */
using UnityEngine;

public class InputHandler : MonoSingleton<InputHandler>
{
	public HeroBase SelectedHero { get; private set; }

	public void SelectHero(Constants.Heroes hero, bool doubleClicked)
	{
		SelectedHero = HeroManager.Instance.Party.Find(h => h.HeroType == hero);
		HUD.Instance.PartyPanel.OnHeroSelected(SelectedHero);
		HUD.Instance.SelectedHeroUI.OnHeroSelected(SelectedHero);
		if (doubleClicked)
		{
			Transform cam = Camera.main.transform;
			Vector3 at = SelectedHero.transform.position;
			cam.position = new Vector3(at.x, at.y, cam.position.z);
		}
	}
}
