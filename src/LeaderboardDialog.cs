/*
 * Shows the leaderboard named by the id passed to Configure and switches between a global top list
 * and a friends list. The top list is read from AppClient.Leaderboards and is fetched by a
 * coroutine when not cached there. The friends list is built locally from each friend's stats plus
 * the player's own. Both lists sort by score, highest first, and number rows from 1. When the
 * friends view finds no friends and no Facebook link, it offers a connect button whose coroutine
 * authenticates and then rebuilds the friends view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ClientSDK.Renrevel;
using ClientSDK.Utils;

public class LeaderboardDialog : BaseView<string, bool>
{
    public SpriteText Header;
    public UIStateToggleBtn Top100Btn;
    public UIStateToggleBtn FriendsBtn;
    public SpriteText MyRank;
    public SpriteText Message;
    public UIScrollList List;

    public GameObject LeaderboardRowPrefab;

    public GameObject FBButton;

    public override void Configure(string data)
    {
        base.Configure(data);

        Message.gameObject.SetActive(false);
        FBButton.SetActive(false);
    }

    public override void OnDisplay()
    {
        // Ids starting with survival read the high_score stat, and any other id X reads X_score.
        // MyRank therefore shows a score, not a rank.
        if (_data.StartsWith("survival"))
        {
            Header.Text = "Leaderboard - Survival Mode";
            MyRank.Text = Account.Instance.PublicData.Stats.GetStat<int>("high_score").ToString();
        }
        else
        {
            Header.Text = "Leaderboard - Daily Challenge";

            MyRank.Text = Account.Instance.PublicData.Stats.GetStat<int>(_data + "_score").ToString();
        }

        ShowTop();
    }

    private void ShowTop()
    {
        SoundManager.PlaySFX("General_Option_Toggle");
        Message.gameObject.SetActive(false);
        FBButton.SetActive(false);
        Top100Btn.SetToggleState("Selected");
        FriendsBtn.SetToggleState("Deselected");

        // A board already cached for this id is shown at once. Otherwise a placeholder message is
        // shown while a fetch runs.
        if (AppController.AppClient.Leaderboards != null
            && AppController.AppClient.Leaderboards.ContainsKey(_data))
        {
            DisplayTop(AppController.AppClient.Leaderboards[_data]);
        }
        else
        {
            Message.gameObject.SetActive(true);
            Message.Text = "Retrieving rankings...";
            StartCoroutine(GetTopLeaderboard());
        }
    }

    private IEnumerator GetTopLeaderboard()
    {
        // The result is read back from AppClient.Leaderboards rather than from the call. A board
        // still missing there after the wait is reported as unavailable.
        IAsyncOp scoresCall = AppController.AppClient.GetScores(_data);
        yield return WaitFor(scoresCall);

        Message.gameObject.SetActive(false);
        if (AppController.AppClient.Leaderboards != null
            && AppController.AppClient.Leaderboards.ContainsKey(_data))
        {
            DisplayTop(AppController.AppClient.Leaderboards[_data]);
        }
        else
        {
            Message.gameObject.SetActive(true);
            Message.Text = "Unable to retrieve rankings at this time.";
        }
    }

    private void DisplayTop(LeaderboardScore[] scores)
    {
        // A copy is sorted, highest score first, so the cached array keeps its order. Each rank is
        // the position after sorting, i + 1.
        List<LeaderboardScore> sorted = new List<LeaderboardScore>(scores);
        sorted.Sort(delegate(LeaderboardScore x, LeaderboardScore y)
        {
            return y.Score.CompareTo(x.Score);
        });

        List.ClearList(true);

        for (int i = 0; i < sorted.Count; i++)
        {
            int waves = 0;
            // Waves come from a JSON string under the data key. A missing key, or a null parse
            // result, leaves 0.
            if (sorted[i].Data != null && sorted[i].Data.ContainsKey("data"))
            {
                ZombienFriendData friendData = Json.GetObjectFromJson<ZombienFriendData>(sorted[i].Data["data"] as string);
                
                if (friendData != null)
                    waves = friendData.MostWaves;
            }

            IUIListObject item = List.CreateItem(LeaderboardRowPrefab);
            LeaderboardRow row = item.gameObject.GetComponent<LeaderboardRow>();
            // The last argument flags the row that belongs to the signed-in account.
            row.Load(sorted[i].Name, 
                     sorted[i].Score, 
                     waves, 
                     i + 1,
                     sorted[i].AccountId == Account.Instance.Id);
        }
    }

    private void ShowFriends()
    {
        SoundManager.PlaySFX("General_Option_Toggle");
        Message.gameObject.SetActive(false);
        FBButton.SetActive(false);
        List.ClearList(true);

        Top100Btn.SetToggleState("Deselected");
        FriendsBtn.SetToggleState("Selected");

        // With no friends and no Facebook link, the connect prompt is shown and the method stops.
        // With no friends but a link, the list holds only the player.
        if (Account.Instance.Friends == null || Account.Instance.Friends.Length == 0)
        {
            // If we're not connected to Facebook yet, present to the player the opportunity.
            if (!Account.Instance.IsInNetworks(ProviderType.FACEBOOK))
            {
                Message.gameObject.SetActive(true);
                Message.Text = "Connect to Facebook and see how you rank amongst your friends!";
                FBButton.SetActive(true);
                return;
            }
        }

        List<LeaderboardFriend> sorted = new List<LeaderboardFriend>();
        if (Account.Instance.Friends != null)
        {
            foreach (Account account in Account.Instance.Friends)
            {
                LeaderboardFriend friend = new LeaderboardFriend();
                // Names read Alias, or Alias (DisplayName) when a display name is set.
                friend.Name = account.PublicData.Alias;
                if (!string.IsNullOrEmpty(account.DisplayName))
                    friend.Name += " (" + account.DisplayName + ")";
                friend.AccountId = account.Id;

                // Only the exact id survival uses the high_score and most_waves stats; any other
                // id X uses X_score and X_waves.
                if (_data == "survival")
                {
                    friend.Score = account.PublicData.Stats.GetStat<int>("high_score");
                    friend.Waves = account.PublicData.Stats.GetStat<int>("most_waves");
                }
                else
                {
                    friend.Score = account.PublicData.Stats.GetStat<int>(_data + "_score");
                    friend.Waves = account.PublicData.Stats.GetStat<int>(_data + "_waves");
                }
                sorted.Add(friend);
            }
        }

        // Add ourselves last.
        LeaderboardFriend self = new LeaderboardFriend();
        self.Name = Account.Instance.PublicData.Alias;
        if (!string.IsNullOrEmpty(Account.Instance.DisplayName))
            self.Name += " (" + Account.Instance.DisplayName + ")";
        self.AccountId = Account.Instance.Id;
        if (_data == "survival")
        {
            self.Score = Account.Instance.PublicData.Stats.GetStat<int>("high_score");
            self.Waves = Account.Instance.PublicData.Stats.GetStat<int>("most_waves");
        }
        else
        {
            self.Score = Account.Instance.PublicData.Stats.GetStat<int>(_data + "_score");
            self.Waves = Account.Instance.PublicData.Stats.GetStat<int>(_data + "_waves");
        }
        sorted.Add(self);

        // The player is sorted by score together with friends. With friends at 120 and 80 and the
        // player at 100, the player gets rank 2.
        sorted.Sort(delegate(LeaderboardFriend x, LeaderboardFriend y)
        {
            return y.Score.CompareTo(x.Score);
        });

        List.ClearList(true);
        for (int i = 0; i < sorted.Count; i++)
        {
            IUIListObject item = List.CreateItem(LeaderboardRowPrefab);
            LeaderboardRow row = item.gameObject.GetComponent<LeaderboardRow>();
            row.Load(sorted[i].Name, 
                     sorted[i].Score, 
                     sorted[i].Waves, 
                     i + 1,
                     sorted[i].AccountId == Account.Instance.Id);
        }
    }

    private void Connect()
    {
        SoundManager.PlaySFX("General_Menu_Button_Positive");
        StartCoroutine(ConnectCo());
    }

    private IEnumerator ConnectCo()
    {
        FBButton.SetActive(false);
        // Authentication runs only when no Facebook link exists yet, but ShowFriends runs either
        // way. If linking fails and there are no friends, the prompt comes back.
        if (!Account.Instance.IsInNetworks(ProviderType.FACEBOOK))
        {
            List.ClearList(true);
            Message.gameObject.SetActive(true);
            Message.Text = "Connecting...";

            IEnumerator call = Account.Instance.Authenticate(ProviderType.FACEBOOK);
            yield return StartAndWaitFor(call);
        }

        ShowFriends();
    }

    public override void WillDestroy()
    {
        SoundManager.PlaySFX("General_Menu_Button_Negative");
    }

    /// <summary>
    /// Row data for friends and the player alike, so both go through one sort.
    /// </summary>
    private class LeaderboardFriend
    {
        public string AccountId;
        public string Name;
        public int Score;
        public int Waves;
    }
}
