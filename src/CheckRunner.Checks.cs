/*
 * Holds the individual check steps. Each step reads the main window's current Description and
 * writes its output into fields of SharedState.results, so a Results object must exist before any
 * of them runs. Japanese and English use separate symbol gathering steps, and AccuracyCheckEn
 * builds on the shared number check.
 */
using System.Collections.Generic;
using System.Linq;

using EVNELOR.Action;
using EVNELOR.Action.CheckNumbers;
using EVNELOR.Data;

/// <summary>
/// チェックの本体（CheckRunner の残り半分）。いずれもプールスレッドで走り、結果を SharedState.results に置く。
/// </summary>
public static partial class CheckRunner
{
    /// <summary>
    /// Reads the main window on every access, so the window must be set and a document loaded.
    /// </summary>
    private static Description Current => SharedState.mainWindow.GetDescription();

    /// <summary>
    /// サポート要件チェックと単語頻度（日本語）
    /// </summary>
    public static void CheckJtiteku()
    {
        // Check36ofOnlyClaim1 is passed to Execute unchanged.
        SharedState.results.SupportCheckList = new CheckSupport(Current).Execute(SharedState.Config.GeneralConfig.Check36ofOnlyClaim1);
        SharedState.results.WordFrequencyList = new CheckWordFrequency(Current).Execute();
    }

    /// <summary>
    /// 番号チェック（段落番号・請求項番号・図番号等）
    /// </summary>
    public static void AccuracyCheck()
    {
        // Read once, so all three number checks work on the same Description.
        var desc = Current;
        SharedState.results.NumbersCheckResult.InParagraphs = new CheckParagraphNumbers(desc).Execute();
        SharedState.results.NumbersCheckResult.InClaims = CheckClaimhNumbers.Execute(desc.Text, desc.Language);
        SharedState.results.NumbersCheckResult.Misc = CheckMiscNumbers.Execute(desc.Text, desc.Language);
    }

    /// <summary>
    /// 番号チェック・表記のゆらぎ・単語頻度（英語）
    /// </summary>
    public static void AccuracyCheckEn()
    {
        // The shared number checks run first, then the English-only spelling variant and word
        // frequency steps.
        AccuracyCheck();
        SharedState.results.表記のゆらぎList = new EVNELOR.Action.Typo.MixIntegratedEn(Current).Search(SharedState.Config);
        SharedState.results.WordFrequencyList = new CheckWordFrequency(Current).Execute();
    }

    /// <summary>
    /// 符号の収集（日本語）。符号抜けチェックは収集した符号を読むので続けて走らせる
    /// </summary>
    public static void SymbolGathering()
    {
        var part = SharedState.Config.PartNumberConfig;
        SharedState.results.SymbolList = new PickupSymbols(Current, part.SymbolNameFilePath, part.NotSymbolNameFilePath, part.EnableCheckAllRange, part.IgnoreSequenceNumber).Execute();
        RunSymbolMissCheck();
    }

    /// <summary>
    /// 符号の収集（英語）
    /// </summary>
    public static void SymbolGatheringEn()
    {
        SharedState.results.SymbolList = new PickupSymbolsEn().Execute(Current.DescriptionEn);
    }

    /// <summary>
    /// 請求項チェック（登録済みの構成要素で）
    /// </summary>
    public static void ClaimAccuracyCheck()
    {
        StoreClaimCheckResults(SharedState.Config.ClaimConfig.Elements);
    }

    /// <summary>
    /// 請求項チェック（登録済みの構成要素に、行ごとに書かれた要素を加えて）
    /// </summary>
    public static void ClaimAccuracyCheck(string ss)
    {
        // The configured list is copied, so it is never changed. Lines from ss are appended, with
        // blank lines dropped and null adding nothing. For example, A, CR LF, CR LF, B adds A and
        // B.
        var elements = new List<string>(SharedState.Config.ClaimConfig.Elements);
        elements.AddRange((ss ?? string.Empty).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
        StoreClaimCheckResults(elements);
    }

    /// <summary>
    /// 符号抜けチェック（英語）
    /// </summary>
    public static void ClaimAccuracyCheckEn()
    {
        RunSymbolMissCheck();
    }
}
