/*
 * Runs groups of description checks on thread-pool tasks and stores their outputs in lists on
 * SharedState.results, reading the current description from SharedState.mainWindow. The Async
 * entry points start check methods with Task.Run and join them with Task.WhenAll, so the checks in
 * one group run at the same time and each writes its own results field. RunLanguageChecksAsync
 * chooses the Japanese or English group from the description's language. Feature flags can turn
 * off the claim, English claim and symbol-omission checks, which leaves their stored lists
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using EVNELOR.Action;
using EVNELOR.Action.Claim;
using EVNELOR.Action.Typo;
using EVNELOR.Data.Claims;
using EVNELOR.Data.Descriptions;

public static partial class CheckRunner
{
    /// <summary>
    /// Starts the same four checks as RunJapaneseChecksAsync; the returned task completes when all
    /// four finish and faults if any of them throws.
    /// </summary>
    public static Task RunCoreChecksAsync()
    {
        return Task.WhenAll(
            Task.Run(() => CheckJtiteku()),
            Task.Run(() => RunTypoSearches()),
            Task.Run(() => AccuracyCheck()),
            Task.Run(() => SymbolGathering())
                 );
    }
    public static Task RunExtraChecksAsync()
    {
        return Task.WhenAll(
            Task.Run(() => ClaimAccuracyCheck())
                 );
    }
    /// <summary>
    /// チェックを走らせる
    /// </summary>
    /// <param name="ss"></param>
    public static Task RunTextCheckAsync(string ss)
    {
        return Task.WhenAll(
            Task.Run(() => ClaimAccuracyCheck(ss))
                 );
    }
    public static async Task RunLanguageChecksAsync()
    {
        // Any language other than Japanese or English falls to default and returns without running
        // checks or reporting progress.
        switch (SharedState.mainWindow.GetDescription().Language)
        {
            case Language.Japanease:
                SharedState.mainWindow.Progress.Report(61, StringTable.Get(-2018580075));
                await RunJapaneseChecksAsync();
                break;
            case Language.English:
                SharedState.mainWindow.Progress.Report(61, StringTable.Get(-2018580411));
                await RunEnglishChecksAsync();
                break;
            default:
                break;
        }
    }
    public static Task RunJapaneseChecksAsync()
    {
        var jtitekuTask = Task.Run(() => CheckJtiteku());
        var typoTask = Task.Run(() => RunTypoSearches());
        var accuracyTask = Task.Run(() => AccuracyCheck());
        var symbolTask = Task.Run(() => SymbolGathering());
        return Task.WhenAll(new Task[] { jtitekuTask, typoTask, accuracyTask, symbolTask });
    }
    public static Task RunEnglishChecksAsync()
    {
        // These progress reports run on the calling thread while the tasks are being started, so
        // they mark launch order rather than completion; RunDependencyAndSupportChecks reports its
        // own values from its worker thread, and those may interleave with these.
        SharedState.mainWindow.Progress.Report(62, StringTable.Get(-2018580427));
        var dependencyTask = Task.Run(() => RunDependencyAndSupportChecks());
        SharedState.mainWindow.Progress.Report(65, StringTable.Get(-2018580451));
        var accuracyTask = Task.Run(() => AccuracyCheckEn());
        SharedState.mainWindow.Progress.Report(70, StringTable.Get(-2018580275));
        var symbolTask = Task.Run(() => SymbolGatheringEn());
        return Task.WhenAll(new Task[] { dependencyTask, accuracyTask, symbolTask });
    }
    public static Task RunFinalCheckAsync()
    {
        return Task.Run(() => ClaimAccuracyCheckEn());
    }

    public static void StoreClaimCheckResults(List<string> ss)
    {
        // When the flag is off, ClaimCheckList keeps whatever value it already had.
        if (!FeatureFlags.IsClaimCheckEnabled()) { return; }
        var action = new ClaimCheck(SharedState.mainWindow.GetDescription());
        SharedState.results.ClaimCheckList = action.ExecuteAsync(ss, false);
    }
    /// <summary>
    /// 英語 requires
    /// </summary>
    public static void RunDependencyAndSupportChecks()
    {
        // The dependency check, the optional claim support check and the support check run one
        // after another on a single thread, with a progress report before each step.
        SharedState.mainWindow.Progress.Report(71, StringTable.Get(-2018580275));

        var action = new CheckDependencyEn(SharedState.mainWindow.GetDescription().DescriptionEn);
        SharedState.results.ClaimDependencyEnList = action.Execute();

        SharedState.mainWindow.Progress.Report(72, StringTable.Get(-2018580275));

        // 請求項サポートチェック
        if (FeatureFlags.IsClaimCheckEnEnabled())
        {
            var claimcheck = new ClaimCheckEn();
            // The description holds its claims as ClaimCollectionEn<IClaimItem>, so the check gets
            // its own ClaimCollectionEn<ClaimItemEn> of the same claims text.
            // StoreClaimCheckResults writes the same ClaimCheckList, so whichever runs last sets
            // the stored value.
            SharedState.results.ClaimCheckList = claimcheck.ExecuteAsync(
                new ClaimCollectionEn<ClaimItemEn>(SharedState.mainWindow.GetDescription().DescriptionEn.Claims, SharedState.FilePaths.dictionaryPath, SharedState.FilePaths.patternsPath, SharedState.FilePaths.rulesPath));
        }

        SharedState.mainWindow.Progress.Report(73, StringTable.Get(-2018580275));

        var supportAction = new CheckSupportEn();
        SharedState.results.SupportCheckList = supportAction.Execute(SharedState.mainWindow.GetDescription().DescriptionEn);
    }
    public static void RunTypoSearches()
    {
        // The three searches run in sequence against the same description and SharedState.Config,
        // and each replaces only its own list.
        SharedState.results.誤記List = new TypoSearch(SharedState.mainWindow.GetDescription()).Search(SharedState.Config);
        SharedState.results.表記のゆらぎList = new MixSearch(SharedState.mainWindow.GetDescription()).Search(SharedState.Config);
        SharedState.results.ClaimNGWordList = new GALNOTO.EVNELOR.Model.Action.Typo.TypoSearchInClaim(SharedState.mainWindow.GetDescription()).Search(SharedState.Config);
    }
    public static void RunSymbolMissCheck()
    {
        if (!FeatureFlags.IsSymbolMissCheckEnabled()) { return; }

        // Reads SharedState.results.SymbolList, so it has to run after that list has been filled;
        // otherwise it works with whatever value the list holds at that moment.
        SharedState.results.符号抜けList = new EVNELOR.Action.PickupSymbolMiss().Execute(SharedState.mainWindow.GetDescription(), SharedState.results.SymbolList);
    }

    internal static async Task RunRequestFormCheckAsync()
    {
        // Only Japanese descriptions whose request form has a non-empty 書類名 send the document
        // message list; in every other case the method completes without doing anything.
        if (SharedState.mainWindow.GetDescription().Language == Language.Japanease && SharedState.mainWindow.GetDescription().RequestForm.書類名 != string.Empty)
        {
            await Task.Run(() => PropertyPublisher.messageList(MessageListManager.GetDocumentMessage()));
        }
    }
}
