/// <summary>
/// One tutorial step's id and the text its bubble shows.
/// </summary>
public class TutorialStep
{
	public string Id;
	public string Text;
}
