/// <summary>
/// ライセンスで開放される機能（請求項チェック・符号抜けチェック）
/// </summary>
public static class FeatureFlags
{
    public static bool IsClaimCheckEnabled()
    {
        return SharedState.Config.LicenseConfig.ProEnabled;
    }

    public static bool IsClaimCheckEnEnabled()
    {
        return SharedState.Config.LicenseConfig.ProEnabled;
    }

    public static bool IsSymbolMissCheckEnabled()
    {
        return SharedState.Config.LicenseConfig.ProEnabled;
    }
}
