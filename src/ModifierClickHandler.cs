/*
 * Runs at most one action, chosen by the modifier key held at the time of the click, and returns
 * whether the click counts as handled. No modifier, or a mix of modifiers, returns false without
 * running anything.
 */
using System;
using System.Windows.Forms;

internal static class ModifierClickHandler
{
    /// <summary>
    /// 修飾キーに応じた処理を実行
    /// </summary>
    /// <returns></returns>
    public static bool HandleModifierClick()
    {
        // The equality test means only Shift on its own matches, so Shift+Ctrl falls through every
        // branch.
        if (Control.ModifierKeys == Keys.Shift)
        {
            return ModifierActions.RunShiftAction();
        }
        if (Control.ModifierKeys == Keys.Control)
        {
            ModifierActions.RunControlAction();
            return true;
        }
        if (Control.ModifierKeys == Keys.Alt)
        {
            try
            {
                // This blocks the calling thread until the async action ends, and GetResult
                // rethrows its exception unwrapped, so the message shown is the action's own.
                ModifierActions.RunAltActionAsync().GetAwaiter().GetResult();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        return false;
    }
}
