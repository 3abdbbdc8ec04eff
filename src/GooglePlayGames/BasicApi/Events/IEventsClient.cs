using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{

    /// <summary>
    /// Fetch results arrive only through the callback, never as a return value, so the callback
    /// must handle every ResponseStatus listed below, including those with no result value. The two
    /// fetch methods list different failure statuses: NotAuthorized for FetchAllEvents and
    /// VersionUpdateRequired for FetchEvent. IncrementEvent takes a uint, so a negative step count
    /// cannot be expressed, though zero is still accepted by the type.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Loads all <see cref="IEvent"/> associated with the current game.
        ///
        /// Result values:
        /// <see cref="ResponseStatus.Success"/>
        /// Result value is a <see cref="bool"/> if <see cref="DataSource.ReadNetworkOnly"/> is passed in.
        /// Result value will be a <see cref="List{IEvent}"/> if <see cref="DataSource.ReadCacheOrNetwork"/> is passed in.
        ///
        /// <see cref="ResponseStatus.SuccessWithStale"/>
        /// Result value will be a <see cref="List{IEvent}"/> if the cached data was successfully loaded.
        ///
        /// <see cref="ResponseStatus.Timeout"/>
        /// Returned only if a network fetch timeout occurs for a <see cref="DataSource.ReadNetworkOnly"/> call.
        ///
        /// <see cref="ResponseStatus.Error"/>
        /// No result value.
        ///
        /// <see cref="ResponseStatus.NotAuthorized"/>
        /// No result value.
        ///
        /// </summary>
        /// <param name="source">Either <see cref="DataSource.ReadNetworkOnly"/> for a
        /// network preferred load or <see cref="DataSource.ReadCacheOrNetwork"/> for a
        /// cache preferred load.</param>
        /// <param name="callback">Callback.</param>
        void FetchAllEvents(DataSource source,
                            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Loads an <see cref="IEvent"/> given its ID.
        ///
        /// Result values:
        /// <see cref="ResponseStatus.Success"/>
        /// Result value is a <see cref="bool"/> if <see cref="DataSource.ReadNetworkOnly"/> is passed in.
        /// Result value will be a <see cref="List{IEvent}"/> if <see cref="DataSource.ReadCacheOrNetwork"/> is passed in.
        ///
        /// <see cref="ResponseStatus.SuccessWithStale"/> Result value will be a <see cref="List{IEvent}"/> if the cached data was successfully loaded
        ///
        /// <see cref="ResponseStatus.Timeout"/>
        /// Returned only if a network fetch timeout occurs for a <see cref="DataSource.ReadNetworkOnly"/> call.
        ///
        /// <see cref="ResponseStatus.Error"/>
        /// No result value.
        ///
        /// <see cref="ResponseStatus.VersionUpdateRequired"/>
        /// No result value.
        /// </summary>
        /// <param name="source">Either <see cref="DataSource.ReadNetworkOnly"/> for a
        /// network preferred load or <see cref="DataSource.ReadCacheOrNetwork"/> for a
        /// cache preferred load.</param>
        /// <param name="callback">Callback.</param>
        void FetchEvent(DataSource source,
                        string eventId,
                        Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event associated with the given event id.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
