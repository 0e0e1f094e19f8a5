/*
 * Reads tool window titles from the AppStrings resources through one ResourceManager. Each
 * property does a fresh lookup on every read.
 */
using System.Globalization;
using System.Resources;

/// <summary>
/// ツールウィンドウのタイトル（AppStrings.resx）。
/// 名前が番号化されたもの（aso, asr, asx, atb）は値も自分のキーのまま。
/// </summary>
public static class AppStrings
{
    private static ResourceManager resourceMan;

    public static ResourceManager ResourceManager
    {
        get
        {
            // The ResourceManager is created on first use, from this assembly.
            if( resourceMan == null )
            {
                resourceMan = new ResourceManager( "AppStrings", typeof( AppStrings ).Assembly );
            }
            return resourceMan;
        }
    }

    /// <summary>
    /// When Culture is null, ResourceManager uses the current UI culture.
    /// </summary>
    public static CultureInfo Culture { get; set; }

    private static string Get( string key )
    {
        // Returns null when the key is missing.
        return ResourceManager.GetString( key, Culture );
    }

    /// <summary>請求項ツリー</summary>
    public static string aso => Get( "aso" );
    /// <summary>符号重複</summary>
    public static string asr => Get( "asr" );
    /// <summary>「* 」行の一覧</summary>
    public static string asx => Get( "asx" );
    /// <summary>覚書</summary>
    public static string atb => Get( "atb" );
    public static string SearchResultsTitle => Get( "SearchResultsTitle" );
    public static string SymbolListTitle => Get( "SymbolListTitle" );
    public static string ConnectedEmbodimentsForm => Get( "ConnectedEmbodimentsForm" );
}
