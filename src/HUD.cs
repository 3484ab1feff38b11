/*
 * Gives scripts the HUD's UI camera, its party panel and its selected-hero panel.
 */
using UnityEngine;

public class HUD : MonoSingleton<HUD>
{
	public Camera UICamera;
	public PartyPanel PartyPanel;
	public SelectedHeroUI SelectedHeroUI;
}
