/*
 * Plain data holder for one achievement's id, name, description, unlock and reveal flags and step
 * counts.
 */
namespace GooglePlayGames.BasicApi
{
    public class Achievement
    {
        public string Id;
        public bool IsIncremental;
        public bool IsRevealed;
        public bool IsUnlocked;
        public int CurrentSteps;
        public int TotalSteps;
        public string Description;
        public string Name;
    }
}
