/// <summary>
/// Alignment choices for tutorial bubbles, passed to TutorialRig.
/// </summary>
public class TutorialBubble
{
	public enum Alignment
	{
		LEFT
	}
}
