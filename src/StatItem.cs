/*
 * One stats list row: name and value labels and an optional background.
 */
using UnityEngine;

public class StatItem : UIListItemContainer
{
	public GameObject Background;
	public SpriteText Name;
	public SpriteText Value;
}
