using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Every operation reports through a callback; the metadata handed back is what ReadBinaryData
    /// and CommitUpdate take.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens the with automatic conflict resolution.  Intended as a shortcut for
        /// situations where we don't need to worry about conflicts.
        /// Automatic conflict resolution is based on the <param ref="resolutionStrategy"/>
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="source">Source.</param>
        /// <param name="resolutionStrategy">Resolution strategy.</param>
        /// <param name="callback">Callback.</param>
        void OpenWithAutomaticConflictResolution(string filename,
            DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens the the saved game using the given filename.  If the file is in a conflicted
        /// state, the conflictCallback is used to resolve that conflict and the completedCallback
        /// is invoked once the conflict is resolved.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="source">Source.</param>
        /// <param name="prefetchDataOnConflict">If set to <c>true</c> prefetch data on conflict.</param>
        /// <param name="conflictCallback">Conflict callback.</param>
        /// <param name="completedCallback">Completed callback.</param>
        void OpenWithManualConflictResolution(string filename,
             DataSource source,
             bool prefetchDataOnConflict,
             ConflictCallback conflictCallback,
             Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// The bytes come back through completedCallback together with a status, and that status
        /// must be checked before the bytes are used.
        /// </summary>
        void ReadBinaryData(ISavedGameMetadata metadata,
                            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// maxDisplayedSavedGames is a uint, so a negative limit cannot be passed; the two flags
        /// control the create and delete options in the picker.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
                                    bool showCreateSaveUI, bool showDeleteSaveUI,
                                    Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Sends the metadata change and the new bytes together; the callback returns a status and
        /// a metadata instance.
        /// </summary>
        void CommitUpdate(ISavedGameMetadata metadata,
                           SavedGameMetadataUpdate updateForMetadata,
                           byte[] updatedBinaryData,
                           Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

      /// <summary>
      /// Reads the saved game metadata.  Callback is invoked with the result.  If successfull,
      /// List will be an enumerable of ISavedGameMetadata;
      /// </summary>
      /// <param name="source">Data Source.  How to access the data.</param>
      /// <param name="callback">Callback which takes a List of metadata as input </param>
      void FetchAllSavedGames(DataSource source,
        Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

      /// <summary>
      /// Delete a saved game.  Not all platforms support this feature.
      /// </summary>
      /// <param name="metadata">Metadata.</param>
      void Delete(ISavedGameMetadata metadata);
    }
}
