/// <summary>
/// Contract that receives a TapGesture through OnTap and returns a bool.
/// </summary>
public interface IInteractable
{
	bool OnTap(TapGesture gesture);
}
