/*
 * Extension methods that shift a transform's local X or Y by a delta, leaving the other axes
 * unchanged.
 */
using UnityEngine;

public static class CSTransform
{
	public static void DeltaLocalX(this Transform t, float delta)
	{
		t.localPosition += new Vector3(delta, 0f, 0f);
	}

	public static void DeltaLocalY(this Transform t, float delta)
	{
		t.localPosition += new Vector3(0f, delta, 0f);
	}
}
