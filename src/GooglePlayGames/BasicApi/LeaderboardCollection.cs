/*
 * Two leaderboard collections numbered from one; the zero default matches neither member.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    }
}
