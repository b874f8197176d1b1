/*
 * Declares the Java-side interfaces for a Play Games stats request. Stats.loadPlayerStats returns
 * a pending result carrying a Stats_LoadPlayerStatsResultObject. Stats_LoadPlayerStatsResult is a
 * Result that hands back PlayerStats, and Result exposes a Status.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result 
	{
		Status getStatus();
	}
}
namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// R is constrained to Result, so every payload passed to onResult can be asked for its Status.
	/// </summary>
	public interface ResultCallback<R> where R : global::Com.Google.Android.Gms.Common.Api.Result
	{
		void onResult(R arg_Result_1);
	}
}
namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats
	{
		float getAverageSessionLength();
		float getChurnProbability();
		int getDaysSinceLastPlayed();
		int getNumberOfPurchases();
		int getNumberOfSessions();
		float getSessionPercentile();
		float getSpendPercentile();
		float getSpendProbability();
		float getHighSpenderProbability();
		float getTotalSpendNext28Days();
	}
	public interface Stats
	{
		global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1,bool arg_bool_2);
	}
	public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result
	{
		/// <summary>
		/// The Status comes from the inherited getStatus; this member adds only the loaded
		/// PlayerStats.
		/// </summary>
		global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
	}
}
