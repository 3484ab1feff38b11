using System;
using UnityEngine;

public static class Quality {
	/// <summary>The screen's diagonal, in inches, is under 7.</summary>
	public static bool IsPhone {
		get { return Math.Sqrt((double)Screen.width * Screen.width + (double)Screen.height * Screen.height) / Screen.dpi < 7; }
	}
}
