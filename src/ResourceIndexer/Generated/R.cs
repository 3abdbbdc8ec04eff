/*
 * Lists the keys of the game's texts. Resources looks a text up by the member's name exactly as
 * written, so each member must match a key in strings.json, case included.
 */
namespace ResourceIndexer.Generated
{
    /// <summary>
    /// The names of the texts in strings.json.
    /// </summary>
    public static class R
    {
        public enum String
        {
            START_LEVEL_BTN,
            READY,
            GO,
            WIN_MESSAGE,
            LOSE_MESSAGE,
            TUTORIAL_0,
            TUTORIAL_1,
            TUTORIAL_2,
            TUTORIAL_3,
            TUTORIAL_4,
            TUTORIAL_5,
            MESSAGE_10,
            MESSAGE_18,
            Level5Info,
            Description,
            LoginToTestYourSkillInOtherPlayers,
            NoNewLevels,
            OpenMarketToRateTheGame,
            GoToLevels,
            ReadyToPlay,
            InProgress,
            NotAvailable
        }
    }
}
