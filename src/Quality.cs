/*
 * Keeps the quality level in PlayerPrefs, HIGH when unset, and applies each change.
 */
using System;
using UnityEngine;

public static class Quality {
	public enum GameQuality { LOW, MEDIUM, HIGH }

	public static GameQuality Level {
		get { return (GameQuality)PlayerPrefs.GetInt("zombiensQuality", (int)GameQuality.HIGH); }
		set {
			PlayerPrefs.SetInt("zombiensQuality", (int)value);
			QualitySettings.SetQualityLevel((int)value);
		}
	}

	/// <summary>The screen's diagonal, in inches, is under 7.</summary>
	public static bool IsPhone {
		// For example, 1024 by 768 at 160 dpi is 1280 pixels, or 8 inches, so not a phone. A dpi
		// of 0 gives infinity, which is also not a phone.
		get { return Math.Sqrt((double)Screen.width * Screen.width + (double)Screen.height * Screen.height) / Screen.dpi < 7; }
	}
}
