/*
 * Loads the tutorial steps from Resources in Awake and tracks seen steps as PlayerPrefs ints keyed
 * TutorialStep_ plus the id, where 1 means seen. HasSeenTutorial needs every loaded step marked,
 * and a missing key reads as 0, meaning unseen.
 */
using System.Linq;
using ClientSDK.Utils;
using UnityEngine;

public class Tutorial : MonoSingleton<Tutorial>
{
	private TutorialStep[] _steps;

	public bool HasSeenTutorial
	{
		get { return _steps.All(s => PlayerPrefs.GetInt("TutorialStep_" + s.Id) == 1); }
	}

	void Awake()
	{
		_steps = Json.GetObjectFromJson<TutorialStep[]>(Resources.Load<TextAsset>("Data/TutorialSteps").text);
	}

	/// <summary>
	/// A step shows once; a tutorialOnly step shows only in TUTORIAL mode.
	/// </summary>
	public bool ShouldShow(string stepId, bool tutorialOnly)
	{
		return PlayerPrefs.GetInt("TutorialStep_" + stepId) == 0 &&
			(!tutorialOnly || GameController.Mode == GameController.GameMode.TUTORIAL);
	}

	public TutorialStep GetStep(string stepId)
	{
		// Gives null when no loaded step has this id.
		return _steps.FirstOrDefault(s => s.Id == stepId);
	}

	public void MarkSeen(TutorialStep step)
	{
		PlayerPrefs.SetInt("TutorialStep_" + step.Id, 1);
	}
}
