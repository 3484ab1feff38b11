/*
 * Both display coroutines place the bubble prefab under this object, set its SpriteText to the
 * step text and destroy it after a wait. HUD steps take a screen point directly, while world steps
 * wait for a delay and then project the target through the main camera.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a tutorial step as a bubble in the HUD for its time; the step counts as seen once asked for.
/// </summary>
public class TutorialRig : MonoSingleton<TutorialRig>
{
	private const float HUD_STEP_TIME = 10f;

	public IEnumerator DisplayStepForHudItem(TutorialStep step, GameObject target, Vector3 screenPos, TutorialBubble.Alignment alignment, bool block)
	{
		Tutorial.Instance.MarkSeen(step);
		GameObject bubble = Show(step, screenPos);
		// HUD steps last a fixed 10 seconds; world steps use the time the caller passes in.
		yield return new WaitForSeconds(HUD_STEP_TIME);
		Destroy(bubble);
	}

	public IEnumerator DisplayStepForWorldItem(TutorialStep step, GameObject target, bool block, float time, float delay)
	{
		Tutorial.Instance.MarkSeen(step);
		yield return new WaitForSeconds(delay);
		// If the target is destroyed during the delay, no bubble appears, but the step stays
		// marked as seen.
		if (!target) yield break;
		GameObject bubble = Show(step, Camera.main.WorldToScreenPoint(target.transform.position));
		yield return new WaitForSeconds(time);
		Destroy(bubble);
	}

	private GameObject Show(TutorialStep step, Vector3 screenPos)
	{
		var bubble = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/HUD/Tutorial Bubble"));
		bubble.transform.parent = transform;
		bubble.transform.position = HUD.Instance.UICamera.ScreenToWorldPoint(screenPos);
		bubble.GetComponentInChildren<SpriteText>().Text = step.Text;
		return bubble;
	}
}
