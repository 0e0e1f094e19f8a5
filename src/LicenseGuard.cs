/*
 * SaveAllData can first deactivate the stored license, then it trims and writes the history file
 * and saves the configuration. The flag set through SetBypassed turns off the deactivation step.
 */
using System;
using System.IO;
using EVNELOR.Action;
using Microsoft.Win32;

using GALNOTO.Data;
using GALNOTO.Config;
using GALNOTO.Auth.GUI;

public static class LicenseGuard
{
    /// <summary>
    /// Bypass flag read by SaveAllData. It is false by default, so auto-deactivation runs unless a
    /// caller sets it.
    /// </summary>
    private static bool _isDisposed = false;

    public static bool GetBypassed ()
    {
        return _isDisposed;
    }

    public static void SetBypassed ( bool value )
    {
        _isDisposed = value;
    }

    public static void SaveAllData ()
    {
        if ( SharedState.Config.LicenseConfig.EnableAutoDeactivation )
        {
            if ( !GetBypassed () )
            {
                DeactivateLicense ();
            }
        }

        SharedState.mainWindow.TrimHistoryFile ();
        // Only IOException is caught and logged here. Any other exception from saving goes up to
        // the caller, and TrimHistoryFile above runs outside this handler.
        try {
            SharedState.Config.Save ();
            SharedState.mainWindow.History.SaveAs ( SharedState.LogPath );
        } catch ( IOException )
        {
            SharedState.mainWindow.Logger.Write ( LocalizedText.LocalizedString055 () );
        }
    }

    private static void DeactivateLicense ()
    {
        // Free-plan and keyless configurations have nothing to deactivate, so both return early.
        if ( SharedState.Config.LicenseConfig.PlanName == "無料プラン" )
        {
            return;
        }

        string licenseKey = SharedState.Config.LicenseConfig.LicenseKey;
        if ( string.IsNullOrEmpty ( licenseKey ) ) return;

        Tuple<bool, string> deactivationResult = LicenseValidator.DeactivateLicense ( licenseKey );
        if ( !deactivationResult.Item1 )
        {
            System.Windows.Forms.MessageBox.Show ( deactivationResult.Item2, "ライセンス登録の解除に失敗しました。" );
        }
    }
}
