/*
 * Fills one leaderboard row's texts from the given values, choosing a placed-rank toggle or a
 * plain rank number, and striping by rank.
 */
using UnityEngine;

    public class LeaderboardRow : UIListItemContainer
    {
        public GameObject Background;

        public SpriteText PlayerName;
        public SpriteText WaveCount;
        public SpriteText Rank;
        public UIStateToggleBtn PlacedRank;
        public SpriteText Score;

        public void Load(string name, int score, int waves, int rank, bool isPlayer = false)
        {
            if (isPlayer)
            {
                this.PlayerName.Color = Color.green;
            }

            this.PlayerName.Text  = string.IsNullOrEmpty(name) ? "Unnamed Zombien Slayer" : name;
            this.WaveCount.Text = waves + " Waves";
            this.Score.Text     = score.ToString();

            // Ranks under 4 switch the toggle to the state named by the rank, e.g. "2", and
            // disable its input.
            if (rank < 4)
            {
                this.Rank.gameObject.SetActive(false);
                this.PlacedRank.SetToggleState(rank.ToString());
                this.PlacedRank.controlIsEnabled = false;
            } else
            {
                this.PlacedRank.gameObject.SetActive(false);
                this.Rank.Text = rank.ToString();
            }

            if (this.Background)
            {
                // Background shows only on even ranks: rank 2 on, rank 3 off.
                this.Background.SetActive(rank % 2 == 0);
            }
        }
    }
