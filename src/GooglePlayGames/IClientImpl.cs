using System;

#if (UNITY_ANDROID || UNITY_IOS || (UNITY_WP8 && !NO_GPGS)) && !UNITY_EDITOR

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;

    internal interface IClientImpl
    {
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, global::GooglePlayGames.BasicApi.PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);
    }

    internal delegate void ReportProgress(
        string id, double progress, Action<bool> callback);
}
#endif
