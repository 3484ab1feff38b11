/*
 * Lists every achievement in the account's log as an AchievementRow, giving every second row a
 * background. It also shows how many achievements are unlocked, as a count and a floored
 * percentage.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementsDialog : BaseView<bool, bool>
{
    public SpriteText Completion;
    public UIScrollList List;

    public GameObject AchievementRowPrefab;

	public override void Configure(bool data)
    {
        base.Configure(data);
	}
    
    public override void OnDisplay()
    {
        AchievementLog log = Account.Instance.PublicData.AchievementLog;
        int achieved = 0;
        // Starts at 1, so the first row has no background and every second row has one.
        int count = 1;
        foreach(KeyValuePair<string, AchievementRecord> pair in log.Achievements)
        {
            if(pair.Value.Unlocked) achieved++;
            IUIListObject item = List.CreateItem(AchievementRowPrefab);
            AchievementRow row = item.gameObject.GetComponent<AchievementRow>();
            row.Load(pair.Value);
            row.Background.SetActive((count % 2) == 0);
            count++;
        }

        List.RepositionItems();
        // The percentage is floored: 3 of 7 gives 42.857 and shows 42%. An empty log shows 0%
        // instead of dividing by zero.
        Completion.Text = achieved + "/" + log.Achievements.Count + " Completed (" + (log.Achievements.Count == 0 ? 0 : Mathf.FloorToInt((float)achieved / log.Achievements.Count * 100f)) + "%)";
    }

    public override void WillDestroy()
    {
        SoundManager.PlaySFX("General_Menu_Button_Negative");
    }
}
