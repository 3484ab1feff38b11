/// <summary>
/// Ring renderer axis, taken either from the transform or from world space; TransformForward is
/// zero and so the default.
/// </summary>
public enum RingRendererAxis
{
	TransformForward,
	TransformRight,
	TransformUp,
	WorldForward,
	WorldRight,
	WorldUp
}
