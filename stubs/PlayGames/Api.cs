// Stand-in declarations for the Play Games types that src/Com/Google/Android/Gms/Common/Api/Result.cs
// names; nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Status
    {
    }

    public interface PendingResult<R>
    {
    }

    public interface GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
