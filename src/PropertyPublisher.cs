/*
 * Stores the given request-form check list as the shared results' current list.
 */
using System.Collections.Generic;

/// <summary>
/// 願書チェックの結果を結果一覧に載せる
/// </summary>
public static class PropertyPublisher
{
    public static void messageList(List<EVNELOR.VariousItem> list)
    {
        SharedState.results.RequestFormCheckList = list;
    }
}
