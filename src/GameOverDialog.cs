/*
 * Shows the finished session's waves and score beside the account's best values, and lists all
 * achievements with the most recently updated first. Its actions restart the current level, push
 * the leaderboard dialog onto the view stack, or return to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverDialog : BaseView<GameSessionData, bool>
{
    public SpriteText Waves;
    public SpriteText WavesBest;
    public SpriteText Score;
    public SpriteText ScoreBest;

    public UIScrollList AchievementList;
    public GameObject AchievementRowPrefab;

    private bool _displayed;

    public override void Configure(GameSessionData data)
    {
        base.Configure(data);

        Waves.Text = data.Waves.ToString();
        Score.Text = data.Score.ToString();

        StatTracker tracker = Account.Instance.PublicData.Stats;
        // Best values come from the most_waves and high_score stats; the colour string placed
        // before each number tints it.
        WavesBest.Text = "Best: " + Color.white + tracker.GetStat<int>("most_waves").ToString();
        ScoreBest.Text = "Best: " + Color.white + tracker.GetStat<int>("high_score").ToString();
	}

    public override void OnDisplay()
    {
        // The flag makes later OnDisplay calls return at once, so the achievement list is built
        // only once.
        if (_displayed)
            return;
        _displayed = true;

        // The viewable width is set to the full screen width in pixels, and the current height is
        // kept.
        AchievementList.SetViewableAreaPixelDimensions(DialogManager.Instance.ViewCamera, Screen.width, Mathf.FloorToInt(AchievementList.viewableArea.y));
        AchievementList.ClearList(true);

        AchievementLog log = Account.Instance.PublicData.AchievementLog;
        List<AchievementRecord> dates = new List<AchievementRecord>();

        foreach (KeyValuePair<string, AchievementRecord> pair in log.Achievements)
            dates.Add(pair.Value);
        // Comparing y to x sorts the newest LastUpdated first.
        dates.Sort(delegate(AchievementRecord x, AchievementRecord y) {
            return y.LastUpdated.CompareTo(x.LastUpdated);
        });

        foreach (AchievementRecord record in dates)
        {
            IUIListObject item = AchievementList.CreateItem(AchievementRowPrefab);
            AchievementRow row = item.gameObject.GetComponent<AchievementRow>();
            row.Load(record);
        }

        AchievementList.RepositionItems();
    }

    private void Restart()
    {
        SoundManager.PlaySFX("General_Menu_Button_Positive");
        GameController.SetGameMode(GameController.Mode);
        // Replays the level being played: the bungalow scene when that is the one loaded, otherwise
        // the studio.
        Scenes scene = (Application.loadedLevelName == "bungalow") ? Scenes.bungalow : Scenes.studio;
        SceneTransition.LoadScene(scene);
        Close();
    }

    private void Leaderboards()
    {
        SoundManager.PlaySFX("General_Menu_Button_Positive");

        // Opens the leaderboard on top of this dialog, passing the current game's leaderboard id
        // as its data.
        _stack.Push<string, bool>(
            DialogManagerViews.LEADERBOARDS_DIALOG, 
            GameController.Instance.LeaderboardId,
            null,
            false);
    }

    private void Quit()
    {
        SoundManager.PlaySFX("General_Menu_Button_Negative");
        SceneTransition.LoadScene(Scenes.MainMenu);
        Close();
    }

    public override void WillDestroy()
    {

    }
}
