namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Loads player stats through a GoogleApiClient; the outcome arrives later through the returned
	/// PendingResult.
	/// </summary>
	public interface Stats
	{
		/// <summary>
		/// Gets the player's stats for this game.
		/// </summary>
		/// <returns>The <see cref="PlayerStats"/>.
		/// Awaits on<see cref="Com.Google.Android.Gms.Common.Api.PendingResult{T}.setResultCallback(Com.Google.Android.Gms.Common.Api.ResultCallback{T})"/></returns>
		/// <param name="usingCachedVersion">Whether to allow using a cached version or not.</param>
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool usingCachedVersion);
	}

	/// <summary>
	/// Carries the loaded PlayerStats and, through Result, a Status.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		PlayerStats getPlayerStats();
	}
}
