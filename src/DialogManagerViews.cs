/*
 * Declares the dialog identifiers as static instances of ViewEnum. Each instance pairs the system
 * name "DialogManager" with a value string that matches its field name.
 */
using UnityEngine;

public class DialogManagerViews : ViewEnum
{
	/// <summary>
	/// Passes both strings directly to the ViewEnum constructor, and this class adds no fields of
	/// its own.
	/// </summary>
	public DialogManagerViews(string system, string value) : base (system, value) { }
	
	/// <summary>
	/// Static readonly fields are created once, when the class is first initialised, so every
	/// caller that reads a field gets the same object.
	/// </summary>
	public static readonly DialogManagerViews ACHIEVEMENTS_DIALOG = new DialogManagerViews("DialogManager", "ACHIEVEMENTS_DIALOG");
	public static readonly DialogManagerViews CHARACTER_DETAILS_DIALOG = new DialogManagerViews("DialogManager", "CHARACTER_DETAILS_DIALOG");
	public static readonly DialogManagerViews CHARACTER_SELECTION_DIALOG = new DialogManagerViews("DialogManager", "CHARACTER_SELECTION_DIALOG");
	public static readonly DialogManagerViews CONFLICT_DIALOG = new DialogManagerViews("DialogManager", "CONFLICT_DIALOG");
	public static readonly DialogManagerViews CRAFTING_DIALOG = new DialogManagerViews("DialogManager", "CRAFTING_DIALOG");
	public static readonly DialogManagerViews GAME_OVER_DIALOG = new DialogManagerViews("DialogManager", "GAME_OVER_DIALOG");
	public static readonly DialogManagerViews LEADERBOARDS_DIALOG = new DialogManagerViews("DialogManager", "LEADERBOARDS_DIALOG");
	public static readonly DialogManagerViews MESSAGE_DIALOG = new DialogManagerViews("DialogManager", "MESSAGE_DIALOG");
	public static readonly DialogManagerViews PAUSE_DIALOG = new DialogManagerViews("DialogManager", "PAUSE_DIALOG");
	/// <summary>
	/// Each new identifier needs its own field here, with a value string distinct from the other
	/// fields.
	/// </summary>
	public static readonly DialogManagerViews PROMPT_DIALOG = new DialogManagerViews("DialogManager", "PROMPT_DIALOG");
	public static readonly DialogManagerViews ROOM_UNLOCK_DIALOG = new DialogManagerViews("DialogManager", "ROOM_UNLOCK_DIALOG");
	public static readonly DialogManagerViews SETTINGS_DIALOG = new DialogManagerViews("DialogManager", "SETTINGS_DIALOG");
	public static readonly DialogManagerViews STATS_DIALOG = new DialogManagerViews("DialogManager", "STATS_DIALOG");
	public static readonly DialogManagerViews SURVIVAL_SELECTION_DIALOG = new DialogManagerViews("DialogManager", "SURVIVAL_SELECTION_DIALOG");
	public static readonly DialogManagerViews WEAPON_DISPENSER_DIALOG = new DialogManagerViews("DialogManager", "WEAPON_DISPENSER_DIALOG");
	/// <summary>
	/// The value string repeats the field name exactly, including its spelling, so renaming only
	/// the field leaves the string unchanged.
	/// </summary>
	public static readonly DialogManagerViews ZOMBIEN_INFO_DIALOG = new DialogManagerViews("DialogManager", "ZOMBIEN_INFO_DIALOG");
}
