// Stand-in for FingerGestures' tap gesture, the parameter type of IInteractable.OnTap.
public class TapGesture
{
}
