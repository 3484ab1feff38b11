    /// <summary>
    /// Plain holder for one session's score, wave count and record flags.
    /// </summary>
    public class GameSessionData
    {
        public int Score;
        public int Waves;
        public bool NewHighScore;
        public bool NewWavesRecord;
    }
