/*
 * Runs the request-form format check on the main window's current description and returns the
 * resulting messages.
 */
using System.Collections.Generic;
using GALNOTO.EVNELOR.Model.Action.RequestForm;

/// <summary>
/// 願書（提出書類）のチェック結果を作る
/// </summary>
public static class MessageListManager
{
    public static List<EVNELOR.VariousItem> GetDocumentMessage()
    {
        return ValidateRequestForm.CheckIpcFormat(SharedState.mainWindow.GetDescription().RequestForm);
    }
}
