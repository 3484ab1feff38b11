/*
 * Shows wave banners driven by the wave manager. A countdown label appears in the last ten seconds
 * before a wave, switches to "Next Wave NOW!" and fades when the wave starts. A scaled wave
 * complete banner plays with a sound when a wave is defeated. The countdown runs in a MonitorWave
 * coroutine that each wave event stops by name and starts again afterward. Subscriptions happen in
 * Start, where the countdown label is hidden.
 */
using System.Collections;
using Holoville.HOTween;
using UnityEngine;

public class WaveStatusUI : MonoBehaviour {
    public GameObject WaveComplete;
    public SpriteText NextWave;

    // -------------------------------------------------------------------
    private void Start () {
        WaveManager.Instance.NewWave += OnNewWave;
        WaveManager.Instance.WaveDefeated += OnWaveDefeated;

        NextWave.gameObject.SetActive(false);
        StartCoroutine("MonitorWave");
    }

    // -------------------------------------------------------------------
    private void OnNewWave () {
        StopCoroutine("MonitorWave");
        WaveComplete.SetActive(false);

        // Only a countdown already on screen is switched to the NOW text and faded to zero alpha
        // over 0.5 s, then hidden.
        if (NextWave.gameObject.activeSelf) {
            NextWave.Text = "Next Wave NOW!";
            Color c = NextWave.Color;
            c.a = 0f;
            HOTween.To(
                NextWave,
                0.5f,
                new TweenParms()
                    .Prop("Color", c)
                    .OnComplete(HideNextWave)
                );
        }

        StartCoroutine("MonitorWave");
    }

    // -------------------------------------------------------------------
    private void HideNextWave () {
        NextWave.gameObject.SetActive(false);
    }

    // -------------------------------------------------------------------
    private void OnWaveDefeated () {
        StopCoroutine("MonitorWave");
        WaveComplete.SetActive(false);
        NextWave.gameObject.SetActive(false);

        // The monitor restarts at the end of ShowDefeatMessage, not here.
        StartCoroutine("ShowDefeatMessage");
    }

	// -------------------------------------------------------------------
	private IEnumerator ShowDefeatMessage () {
		// With no waves in total, the banner is skipped and monitoring resumes at once.
		if (WaveManager.Instance.TotalWaves > 0) {

	        WaveComplete.SetActive(true);
	        // The banner shrinks from 4 to 2 times scale over 0.25 s, then stays up for 3 s.
	        WaveComplete.transform.localScale = Vector3.one * 4f;
	        Tweener tween = HOTween.To(
	            WaveComplete.transform,
	            0.25f,
	            new TweenParms()
	                .Prop("localScale", Vector3.one * 2f)
	                .Ease(EaseType.EaseInSine)
	            );

			SoundManagerProxy.PlaySFX("Wave_Complete_Effect", false);
	        yield return StartCoroutine(tween.WaitForCompletion());
	        yield return new WaitForSeconds(3f);
		}

        WaveComplete.SetActive(false);
        StartCoroutine("MonitorWave");
    }

    // -------------------------------------------------------------------
    private IEnumerator MonitorWave () {
        WaveComplete.SetActive(false);

        // Waits until the manager is counting down with 10 seconds or less left.
        while (!WaveManager.Instance.CountingDown ||
               WaveManager.Instance.TimeToNextWave > 10f) {
            yield return null;
        }

        if (NextWave.gameObject.activeSelf) {
            // Kills a running fade from OnNewWave so its completion does not hide the label after
            // it is shown again.
            HOTween.Kill(NextWave);
        }

        NextWave.gameObject.SetActive(true);
        Color c = NextWave.Color;
        c.a = 1f;
        NextWave.Color = c;
        NextWave.transform.localScale = Vector3.one * 2f;
        HOTween.To(
            NextWave.transform,
            0.25f,
            new TweenParms()
                .Prop("localScale", Vector3.one)
                .Ease(EaseType.EaseInSine)
            );

        while (true) {
            // For example, 7.2 s left shows "Next Wave In 8...". The loop ends at zero, or above
            // 11 when the timer has been reset, and the label stays up for OnNewWave to fade.
            NextWave.Text = "Next Wave In " + Mathf.CeilToInt(WaveManager.Instance.TimeToNextWave) + "...";
            yield return null;
            if (WaveManager.Instance.TimeToNextWave <= 0f ||
                WaveManager.Instance.TimeToNextWave > 11f) {
                break;
            }
        }
    }
}
