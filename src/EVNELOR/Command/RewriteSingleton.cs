/*
 * Gives named access to the localized strings of the one-click rewrite screen, loaded from the
 * resource 'EVNELOR.Command.RewriteSingleton' embedded in this assembly.
 */
using System.Globalization;
using System.Resources;

namespace EVNELOR.Command
{
    /// <summary>
    /// ワンクリック書き換え画面の文言（RewriteSingleton.resx）
    /// </summary>
    public static class RewriteSingleton
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The ResourceManager is created on first use and reused afterwards.
                if( resourceMan == null )
                {
                    resourceMan = new ResourceManager( "EVNELOR.Command.RewriteSingleton", typeof( RewriteSingleton ).Assembly );
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// While Culture is null, GetString uses the current UI culture; setting it forces another
        /// language.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property looks its string up on every read, so a change of Culture takes effect at
        /// once; a key that is not found yields null.
        /// </summary>
        public static string ChsMF_OneClickRewriteForm_Caption => ResourceManager.GetString( "ChsMF_OneClickRewriteForm_Caption", Culture );
        public static string ChsMF_OneClickRewriteForm_CantUse => ResourceManager.GetString( "ChsMF_OneClickRewriteForm_CantUse", Culture );
        public static string ChsMF_OneClickRewriteForm_Warning => ResourceManager.GetString( "ChsMF_OneClickRewriteForm_Warning", Culture );
        public static string ChsMF_OneClickRewriteForm_Warning_Resolve => ResourceManager.GetString( "ChsMF_OneClickRewriteForm_Warning_Resolve", Culture );
    }
}
