/*
 * These tests run the checkers in EVNELOR.Action directly against two sample specifications, one
 * Japanese and one English, read from the data folder beside the test assembly. Each test builds a
 * Description from the text and passes it, or its English part, claims or symbol list, to one
 * checker. It then asserts on the rows that come back. Some tests first apply string replacements
 * to the text to set up one particular case, and a few call private methods through reflection.
 * The last test changes the static word lists of ConstWordList and PickupSymbols, so its finally
 * block puts them back in their default state for later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using EVNELOR.Action;
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using EVNELOR.Data.Result;
using Xunit;

namespace EVNELOR.Tests
{
    /// <summary>
    /// 明細書チェックエンジンの上位の処理（EVNELOR.Action 直下: 依存表、サポート、語の頻度、目次、段落検索、請求項の系列、符号）
    /// (helper "top"). The specifications are data/ja_spec.txt and data/en_spec.txt.
    /// </summary>
    public class EngineActionTopTests
    {
        /// <summary>
        /// The path is built from the assembly location rather than the working directory, so the
        /// samples are found whichever folder the runner starts in. ReadAllText throws if the file
        /// is missing.
        /// </summary>
        static string Spec(string name) => File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(EngineActionTopTests).Assembly.Location), "data", name));

        // As the program loads a text: Description(text, sentence model, POS model, tag dictionary);
        // the OpenNLP stand-in does not need the model files.
        static Description Load(string name) => new Description(Spec(name), "symbol.tbl", "symbol.fmt", "symbol.vcb");

        // ---- English (issue 4) ----

        [Fact]
        public void EnglishDependencyTable_HasOneRowPerClaimWithTypeAndCitedClaims()
        {
            // Each row's item2 holds three columns: the claim number, a type label, and the cited
            // claims, where each cited number is followed by "～\r\n".
            var rows = new CheckDependencyEn(Load("en_spec.txt").DescriptionEn).Execute();

            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "1", "独立", "" }, rows[0].item2);
            Assert.Equal(DependType.Single, rows[1].dependType);
            // Claim 2 cites only claim 1. Its type column is empty, and its citation column is the
            // single entry " 1～\r\n".
            Assert.Equal(new[] { "2", "", " 1～\r\n" }, rows[1].item2);
            // "any one of claims 1-2": a multiple dependent claim citing 1 and 2
            Assert.Equal(new[] { "3", "マルチ", " 1～\r\n 2～\r\n" }, rows[2].item2);
        }

        [Fact]
        public void EnglishVariants_ParagraphNumbersAreNoVariants()
        {
            // as CheckRunner calls it for an English specification ([0001]…[0004] are numbers, not words)
            var items = new EVNELOR.Action.Typo.MixIntegratedEn(Load("en_spec.txt")).Search();

            // This guards the next assertion, which would also pass on an empty list.
            Assert.NotEmpty(items);
            // No item may consist of just two digit runs joined by the full-width ＝, so paragraph
            // numbers never appear paired as variants.
            Assert.DoesNotContain(items, i => Regex.IsMatch(i.Item, @"^\d+＝\d+$"));
        }

        [Fact]
        public void EnglishDependencyTable_IsEmptyWithoutClaims()
        {
            var text = Spec("en_spec.txt");
            // Everything from the first "1-Epsilon:" onward is cut away. If the marker were
            // missing, IndexOf would return -1 and Substring would throw, so the test fails rather
            // than passing by accident.
            var noClaims = new Description(text.Substring(0, text.IndexOf("1-Epsilon:")), "", "", "").DescriptionEn;
            Assert.Empty(new CheckDependencyEn(noClaims).Execute());
        }

        [Fact]
        public void EnglishSupportCheck_WarnsOnlyForClaimElementsMissingFromTheDescription()
        {
            var result = new CheckSupportEn().Execute(Load("en_spec.txt").DescriptionEn);

            // ToDictionary throws on a repeated Element, so this line also asserts that each
            // element is listed only once.
            var byElement = result.ToDictionary(e => e.Element);
            Assert.Equal(SupportCheckElement.CheckResult.None, byElement["substrate"].Result);
            Assert.Equal(SupportCheckElement.CheckResult.None, byElement["heat sink"].Result);
            // "claim" (from "according to claim 1") never occurs in the description
            Assert.Equal(SupportCheckElement.CheckResult.Warning, byElement["claim"].Result);
            // This false flag is what leads to the Warning above.
            Assert.False(byElement["claim"].ContainsInEmbodiments);
        }

        [Fact]
        public void EnglishSupportCheck_MatchesWholeWordsOnly()
        {
            // "substrate" is a claim element; "substrates" in the description is another word
            var text = Spec("en_spec.txt").Replace("the substrate 10", "the substrates").Replace("a substrate 10", "substrates").Replace("has a substrate", "has substrates");
            // All three replacements are needed so that no standalone "substrate" is left in the
            // description. Whole-word matching must then report a Warning, even though
            // "substrates" contains the word.
            var result = new CheckSupportEn().Execute(new Description(text, "", "", "").DescriptionEn);
            Assert.Equal(SupportCheckElement.CheckResult.Warning, result.Single(e => e.Element == "substrate").Result);
        }

        [Fact]
        public void EnglishClaimChains_FollowEveryCitedClaim()
        {
            // ClaimCollection is exposed as a more general type. The cast throws if the runtime
            // type is not ClaimCollectionEn<ClaimItemEn>.
            var claims = (ClaimCollectionEn<ClaimItemEn>)Load("en_spec.txt").DescriptionEn.ClaimCollection;

            var chains = new ClaimSeqenceGeneratorEn().Execute(claims);

            Assert.Equal(new[] { "1" }, chains.GetClaimItem(1).ClaimSequences.ToArray());
            Assert.Equal(new[] { "1,2" }, chains.GetClaimItem(2).ClaimSequences.ToArray());
            // Claim 3 cites claims 1 and 2, so it has two chains: one directly from 1, and one
            // through 2, which itself cites 1. These chains are joined with commas, while
            // ClaimItemEn.ClaimSequences joins them with colons.
            Assert.Equal(new[] { "1,3", "1,2,3" }, chains.GetClaimItem(3).ClaimSequences.ToArray());
        }

        [Fact]
        public void EnglishSymbols_TakeTheNameBeforeExpressesAndKeepWholeWords()
        {
            // "capacitor" holds the stop word "cap", but only as part of a word
            var text = Spec("en_spec.txt").Replace("[0004] A heat sink", "[0004] Reference numeral of every capacitor expresses 40.\nA heat sink");

            // Each gathered symbol is flattened to "Name:SymbolRaw" so that the whole list can be
            // compared in one assertion.
            var pairs = new PickupSymbolsEn().Execute(new Description(text, "", "", "").DescriptionEn).SNList.Select(s => s.Name + ":" + s.SymbolRaw);

            // Exactly one pair is gathered. The name is the whole phrase before "expresses", in
            // lower case, and the raw symbol keeps its trailing period.
            Assert.Equal(new[] { "reference numeral of every capacitor:40." }, pairs);
        }

        // ---- Japanese (issue 3) ----

        [Fact]
        public void SupportCheck_ListsEachClaimElementWithTheSectionsItIsFoundIn()
        {
            // Passing false takes the elements of every claim. The next test passes true to limit
            // them to claim 1.
            var result = new CheckSupport(Load("ja_spec.txt")).Execute(false);

            // The list must already be in the order OrderBy gives it, so the checker returns its
            // elements sorted.
            Assert.Equal(result.Select(e => e.Element).OrderBy(e => e), result.Select(e => e.Element));
            // Single also asserts that the element appears only once.
            var heatSink = result.Single(e => e.Element == "放熱板");   // claim 3 only: embodiment, not means
            Assert.True(heatSink.ContainsInClaims);
            Assert.False(heatSink.ContainsInMeans);
            Assert.True(heatSink.ContainsInEmbodiments);
            var electrode = result.Single(e => e.Element == "電極");
            Assert.True(electrode.ContainsInMeans && electrode.ContainsInEmbodiments);
            Assert.Equal(SupportCheckElement.CheckResult.None, electrode.Result);
        }

        [Fact]
        public void SupportCheck_OnlyClaim1_TakesTheElementsOfTheFirstClaim()
        {
            var result = new CheckSupport(Load("ja_spec.txt")).Execute(true);

            Assert.Contains(result, e => e.Element == "電極");
            Assert.DoesNotContain(result, e => e.Element == "放熱板");
        }

        [Fact]
        public void WordFrequency_CountsEveryOccurrenceOnce()
        {
            var text = Spec("ja_spec.txt");
            var list = new CheckWordFrequency(Load("ja_spec.txt")).Execute();

            // The test assumes that the first entry of the list has the highest frequency.
            var top = list.list.First();
            Assert.Equal("半導体装置", top.Text);
            // The count must equal the raw number of matches in the whole file. An occurrence is
            // neither counted twice nor lost inside a longer word.
            Assert.Equal(Regex.Matches(text, "半導体装置").Count, top.Frequency);
            Assert.Equal(Regex.Matches(text, "放熱板").Count, list.list.Single(w => w.Text == "放熱板").Frequency);
            // English: the paragraphs of DescriptionEn
            var en = new CheckWordFrequency(Load("en_spec.txt")).Execute();
            // For English, the count of "substrate" is checked the same way against the raw file.
            Assert.Equal(Regex.Matches(Spec("en_spec.txt"), "substrate").Count, en.list.Single(w => w.Text == "substrate").Frequency);
        }

        /// <summary>
        /// The two headings marked with ■ sit alone in paragraphs 1 and 3. Paragraphs 2, 4 and 5
        /// hold the body text.
        /// </summary>
        const string MapSpec =
            "【発明の詳細な説明】\n\n【０００１】\n■概要\n\n【０００２】\n本発明は装置に関する。\n\n【０００３】\n■詳細\n\n【０００４】\n装置は基板を備える。\n\n【０００５】\n基板は銅からなる。\n";

        [Fact]
        public void DocumentMap_EachHeadingCoversItsParagraphsUpToTheNextOrTheEnd()
        {
            var map = new CreateMap(new Description(MapSpec, "", "", ""), string.Empty).Execute();

            Assert.Equal(new[] { "概要", "詳細" }, map.Select(m => m.title));
            // The heading paragraph belongs to its own section. 概要 covers paragraphs 1 and 2, and
            // stops where 詳細 begins. 詳細 then runs from paragraph 3 to the last paragraph, 5.
            Assert.Equal(new[] { 1, 2 }, map[0].Paragraphs);
            Assert.Equal(new[] { 3, 4, 5 }, map[1].Paragraphs);
        }

        [Fact]
        public void ParagraphSearch_AndOrRegexAndTheStoredWord()
        {
            var d = Load("ja_spec.txt");
            int embodiment = d.BeginEmbodiment + 1;   // 【０００６】

            // AND mode splits the query on & and OR mode splits it on |. Paragraph 0 appears in
            // the result because it holds the claims, which contain the words.
            var and = new SearchWord(d, SearchWord.SearchType.AND).Execute("放熱板&基板");
            var or = new SearchWord(d, SearchWord.SearchType.OR).Execute("銅|コンピューター");
            Assert.Equal(new[] { 0, embodiment }, and);
            Assert.Equal(new[] { 0, embodiment, embodiment + 1 }, or);
            Assert.Equal(new[] { embodiment }, new SearchWord(d, SearchWord.SearchType.Regex).Execute("裏面には+"));
            // An invalid pattern returns an empty result instead of throwing.
            Assert.Empty(new SearchWord(d, SearchWord.SearchType.Regex).Execute("(("));
            // the range search keeps to its paragraphs in AND and OR mode too, not only in Regex mode
            var inRange = typeof(SearchWord).GetMethod("SearchParagraphsInRange", BindingFlags.NonPublic | BindingFlags.Instance);
            // The range search starts at paragraph 1, so paragraph 0 is excluded even though it
            // matches.
            Assert.Equal(new[] { embodiment }, inRange.Invoke(new SearchWord(d, SearchWord.SearchType.AND), new object[] { "放熱板&基板", 1, embodiment }));

            // Start returns the first paragraph that matches the stored word, or -1 when no
            // paragraph matches.
            Assert.Equal(embodiment + 1, new SearchWord(d, SearchWord.SearchType.OR, "コンピューター").Start());
            Assert.Equal(-1, new SearchWord(d, SearchWord.SearchType.OR, "存在しない語").Start());
            // stored words: a variant-list line, its words split by white space
            Assert.Equal(new[] { 0, embodiment, embodiment + 1 }, new SearchWord(d, SearchWord.SearchType.OR, "コンピュータ　放熱板").Execute());
        }

        [Fact]
        public void ClaimChains_JapaneseClaimsFollowTheirCitations()
        {
            // After the replacement, claim 3 cites only claim 2, which leaves it a single chain.
            var text = Spec("ja_spec.txt").Replace("請求項１又は２に記載", "請求項２に記載");
            var claims = new Description(text, "", "", "").ClaimStruct.Claims;

            var chains = new ClaimSeqenceGenerator(claims).Execute();

            Assert.Equal(new[] { "1" }, chains[0].ClaimSequences.ToArray());
            Assert.Equal(new[] { "1,2" }, chains[1].ClaimSequences.ToArray());
            Assert.Equal(new[] { "1,2,3" }, chains[2].ClaimSequences.ToArray());
        }

        [Fact]
        public void SymbolGathering_TakesTheNameAfterAParticleAndDropsFiguresStepsExamplesAmountsAndBareNumbers()
        {
            var d = new Description("基板１０の上に電極２０を設ける（図２、ステップＳ３）。厚さ５ｍｍの枠体４０ａと、ネジ５０とを備える。\n実施例１について説明する。\n１０　基板", true);

            var pairs = new PickupSymbols(d, "", "", true, false).Execute().SNList.Select(s => s.Name + ":" + s.SymbolRaw).ToArray();

            Assert.Equal(new[] { "基板:１０", "電極:２０", "枠体:４０ａ", "ネジ:５０" }, pairs);
            // two signs joined by ／ become one alternative each
            var expand = typeof(PickupSymbols).GetMethod("ExpandSymbolCandidateLists", BindingFlags.NonPublic | BindingFlags.Instance);
            // The token before the space is repeated for each alternative, and every alternative
            // is prefixed with |.
            Assert.Equal("|2020-123456 １０|2020-123456 ２０", expand.Invoke(new PickupSymbols(d, "", "", true, false), new object[] { "2020-123456 １０／２０" }));
        }

        [Fact]
        public void SymbolGathering_InClaimsFlagsOnlyNamesThatDifferForOneSign()
        {
            var claims = new Description("【特許請求の範囲】\n【請求項１】\n基板１０と、前記基板１０上に設けられた電極２０と、を備える半導体装置。\n", true);
            var pairs = new PickupSymbols(claims, "", "", true, false).ExecuteInClaim().SNList.Select(s => s.Name + ":" + s.SymbolRaw);
            // Inside claims, 前記基板 is kept as a name of its own beside 基板, with the same sign.
            Assert.Equal(new[] { "基板:１０", "前記基板:１０", "電極:２０" }, pairs);

            // 「カバー(上)部」は「カバー(上)」を含む（括弧は文字）。同名の「筐体」が二つあっても両方に印
            var names = new[] { new SymbolName("カバー(上)", "１０"), new SymbolName("カバー(上)部", "１０"), new SymbolName("筐体", "１０"), new SymbolName("筐体", "１０、２０") };
            // The flag is set before any name is added, and SetDuplicativeSymbolName is called
            // only after the whole list is built.
            var list = new SymbolNameList { IsForClaimCheck = true };
            names.ToList().ForEach(list.Add);
            list.SetDuplicativeSymbolName();
            // For sign １０, the name 筐体 differs from カバー(上) and neither contains the other, so both
            // 筐体 entries are marked, including the one whose list is "１０、２０". The name カバー(上)部
            // contains カバー(上), so neither of those two is marked.
            Assert.Equal(new[] { false, false, true, true }, names.Select(n => n.IsDuplicative));
        }

        [Fact]
        public void SymbolGathering_WordsFromTheSymbolNameFileDoNotLeakIntoTheSharedWordList()
        {
            var file = Path.GetTempFileName();
            // This writes a one-line symbol-name file in UTF-8 for the constructor below to read.
            File.WriteAllLines(file, new[] { "【名詞】放熱板３０[名詞]" }, System.Text.Encoding.UTF8);
            try
            {
                // The static list is reset first, so that before holds the default words rather
                // than words left over from an earlier test.
                PickupSymbols.NullifyWordList();
                var before = ConstWordList.GetWordList().ToList();

                // Only the constructor runs here, and its object is thrown away. It must not add
                // the file's words to the shared list.
                new PickupSymbols(Load("ja_spec.txt"), file, "", false, false);

                Assert.Equal(before, ConstWordList.GetWordList());

                // a new symbol file setting reaches the escaped list too
                File.WriteAllLines(file, new[] { "[Symbols.StandardSymbol]放熱板" });
                // Each ApplySetting is followed by Clear before the escaped list is read, so that
                // the reading reflects the file just applied.
                ConstWordList.ApplySetting(file, 10);
                ConstWordList.Clear();
                // Entries in the escaped list are compared in their Regex.Escape form, in which
                // the square brackets are escaped.
                Assert.Contains(Regex.Escape("[Symbols.StandardSymbol]放熱板"), ConstWordList.GetWordListEscaped());
                ConstWordList.ApplySetting(string.Empty, 10);
                ConstWordList.Clear();
                // An empty path removes the file's word again.
                Assert.DoesNotContain(Regex.Escape("[Symbols.StandardSymbol]放熱板"), ConstWordList.GetWordListEscaped());
            }
            finally { File.Delete(file); ConstWordList.ApplySetting(string.Empty, 10); ConstWordList.Clear(); PickupSymbols.NullifyWordList(); }
        }

    }
}
