/*
 * Settles a saved-game conflict either by picking one metadata outright or by supplying the chosen
 * version with a metadata update and replacement bytes.
 */
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);

        void ResolveConflict(ISavedGameMetadata chosenMetadata,
            SavedGameMetadataUpdate metadataUpdate, byte[] updatedData);
    }
}
