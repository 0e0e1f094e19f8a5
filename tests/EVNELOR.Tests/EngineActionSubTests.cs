/*
 * Runs the typo, variant, claim, numbering and filing checks on small specifications, calling each
 * the way CheckRunner does, and then pins the rules those checks rest on with one-line inputs.
 * Each test builds its own Description, from JaSpec, from data/ja_spec.txt beside the test
 * assembly, or from inline text, so no test sees another's parse. Checks that read settings get a
 * default Config whose static SettingPath and ConfigFilePath point at a fresh temp folder. Most
 * expectations follow from planted faults in the texts: a paragraph without a closing 。, an
 * unclosed 「, a run of 、, and a 前記 element that the cited claim never introduces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVNELOR;
using EVNELOR.Action.CheckNumbers;
using EVNELOR.Action.Claim;
using EVNELOR.Action.Typo;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;
using GALNOTO.EVNELOR.Model.Action.Claim;
using GALNOTO.EVNELOR.Model.Action.Typo;
using Xunit;

namespace EVNELOR.Tests
{
    /// <summary>
    /// 誤記・表記ゆれ・請求項・番号・提出書類のチェック（helper "sub" の範囲）。
    /// 各チェックは CheckRunner と同じ呼び方で、小さな明細書に対して実行する。
    /// </summary>
    public class EngineActionSubTests
    {
        // 明細書の書式（【０００１】の段落番号、【請求項１】の見出し）で書いた小さな明細書
        const string JaSpec =
            "【発明の名称】締結装置\n【特許請求の範囲】\n【請求項１】\n締結具と、受け部材とを備える締結装置。\n" +
            "【請求項２】\n請求項１に記載の締結装置において、前記締結具は前記突起部を有する締結装置。\n\n" +
            "【発明の詳細な説明】\n【技術分野】\n【０００１】\n本発明は、締結装置に関する。\n\n" +
            "【課題】\n【０００２】\n締結を確実にする。\n【解決手段】\n【０００３】\n締結装置は部材Ａを備える。\n\n" +
            "【発明を実施するための形態】\n【０００４】\n締結装置１は、部材Ａと部材Ｂとを備える。部材Ａにはネジが設けられる\n" +
            "【０００５】\n部材Ｂは「突起を有する。、、、、\n【０００６】\nサーバはサーバーと通信する。制御部に代わって動作する。\n\n" +
            "【符号の説明】\n【０００７】\n１　締結装置\n";

        /// <summary>
        /// Parses JaSpec anew on each call, so no check that changes a Description affects another
        /// test.
        /// </summary>
        static Description Ja() => new Description(JaSpec, true);

        // helper "data" の小さな明細書（請求項２・３は「前記電極」「前記基板」を正しく使う）
        static Description JaFile() => new Description(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(EngineActionSubTests).Assembly.Location), "data", "ja_spec.txt")), true);

        static GALNOTO.Config.Config Config(string dir)
        {
            GALNOTO.Config.Config.SettingPath = dir;
            GALNOTO.Config.Config.ConfigFilePath = Path.Combine(dir, "config.xml");
            // A Config made with new holds only default values; nothing is read from the file path
            // set above.
            return new GALNOTO.Config.Config();
        }

        static string TempDir()
        {
            var d = Path.Combine(Path.GetTempPath(), "sub-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        // ---- jobs, as CheckRunner.RunTypoSearches / StoreClaimCheckResults call them ----

        [Fact]
        public void TypoSearch_ReportsTheJapaneseTypos()
        {
            var items = new TypoSearch(Ja()).Search(Config(TempDir()));

            // Paragraph 4 ends with "ネジが設けられる" and no 。, so it must be the only paragraph reported
            // for a missing end mark.
            Assert.Equal(new List<int> { 4 }, Assert.Single(items, i => i.DisplayName == "段落の終わりの符号").ParagraphNumbers);
            Assert.Contains(items, i => i.Item == "、、、、" || i.Item.Contains("、、、、"));
            // 字句の繰り返しは一行の中だけ：五行以上の段落（請求項の前の部分）は誤記ではない
            Assert.DoesNotContain(items, i => i.DisplayName.EndsWith("は余分な文字列です") && i.Item.Contains("\n"));
            // Paragraph 5 opens 「 and never closes it.
            Assert.Contains(items, i => i.DisplayName.Contains("「") && i.ParagraphNumbers.Contains(5));
            Assert.Contains(items, i => i.DisplayName == "漢字で書くのが望ましい語");
            Assert.Contains(items, i => i.Item.Contains("代わって"));
        }

        [Fact]
        public void MixSearch_ReportsTheUserVariantList()
        {
            var dir = TempDir();
            var config = Config(dir);
            config.TypoConfig.MixFilePath = Path.Combine(dir, "mix.txt");
            // The first line is a comment. A line starting with ● carries its message after
            // [ERROR]. The ネジ line has neither.
            File.WriteAllLines(config.TypoConfig.MixFilePath, new[] { "# 表記ゆれ", "●コンピュータ コンピューター[ERROR]表記を統一してください", "ネジ ねじ" });

            var items = new MixSearch(JaFile()).Search(config);

            var user = Assert.Single(items, i => i.Item == "コンピュータ コンピューター");
            Assert.Equal(VariousItem.Possibility.High, user.ErrorPossibility);
            Assert.Equal(AlertInfo.AlertLevel.Error, user.Info.Level);
            // The report is built as 『pair』 followed by the text written after [ERROR].
            Assert.Equal("『コンピュータ コンピューター』は表記を統一してください", user.Info.Message);
            Assert.Equal(new List<int> { 7 }, user.ParagraphNumbers);
            // The pair given without ● must not appear in the results.
            Assert.DoesNotContain(items, i => i.Item == "ネジ ねじ");
        }

        [Fact]
        public void ClaimCheck_ReportsAntecedentWithoutIntroduction()
        {
            var d = Ja();
            // Claim 2 cites claim 1, so the two form a single chain.
            Assert.Equal(new List<int> { 1 }, d.ClaimStruct.Claims[1].DependClaimNumbers);

            var results = new ClaimCheck(d).ExecuteAsync(new List<string>());

            var chain = Assert.Single(results);
            Assert.Equal("1,2", chain.headerTitle);
            // Claim 2 says 前記突起部, but claim 1 never introduces 突起部, while it does introduce 締結具.
            Assert.Contains(chain.CheckResultList.List, r => r.Element == "突起部");
            Assert.DoesNotContain(chain.CheckResultList.List, r => r.Element == "締結具");
            // 登録した語に正規表現の記号があっても、そのままの文字として扱われる
            Assert.Single(new ClaimCheck(Ja()).ExecuteAsync(new List<string> { "C++" }));
        }

        [Fact]
        public void ClaimCheckEn_ReportsSaidWithoutIntroduction()
        {
            var text = "1 Epsilon\n請求項1 A device comprising a rotor and a shaft.\n請求項2 The device of claim 1, wherein said rotor has said blade.\n" +
                "2 Theta\nA device having a rotor.\n3 Gamma\n[0001] The device has a rotor and a shaft.\n";
            var d = new Description(text, "", "", "");
            // Claim objects are built from the claims the Description parsed, then handed to
            // ClaimCheckEn.
            var claims = new EVNELOR.Data.Claims.ClaimCollectionEn<EVNELOR.Data.Claims.ClaimItemEn>(d.DescriptionEn.Claims, "", "", "");

            var chain = Assert.Single(new ClaimCheckEn().ExecuteAsync(claims));

            Assert.Equal("1,2", chain.headerTitle);
            // "said blade" has no earlier "a blade", while "said rotor" refers back to "a rotor"
            // in claim 1.
            Assert.Contains(chain.CheckResultList.List, r => r.Element == "blade");
            Assert.DoesNotContain(chain.CheckResultList.List, r => r.Element == "rotor");
        }

        [Fact]
        public void NumberChecks_FindGapsAndKeepRisingNumbers()
        {
            // The paragraphs skip 【０００３】 and the figures skip 【図２】; the claims run 1, 2 without a
            // gap.
            var text = "【０００１】\nあ。\n【０００２】\nい。\n【０００４】\nう。\n【請求項１】\nえ。\n【請求項２】\nお。\n【図１】\n【図３】\n";

            var misc = CheckMiscNumbers.Execute(text, Language.Japanease);

            Assert.Equal(new[] { 1, 3 }, misc.Select(c => c.Number));
        }

        // ---- rules and branches the checks rest on ----

        [Fact]
        public void DependencyNumber_IndependentClaimWithNoIsFineAndSelfCitationIsCritical()
        {
            var check = new CheckDependencyNumber();

            Assert.Null(check.Execute("部材の一端を備える装置。", 1, new List<int>()));
            // Claim 2 cites 請求項 with no number, which is critical even though no numbers were
            // found.
            Assert.Equal(AlertInfo.AlertLevel.Critical, check.Execute("請求項に記載の装置。", 2, new List<int>()).Level);
            // Claim 3 citing itself is critical.
            Assert.Equal(AlertInfo.AlertLevel.Critical, check.Execute("請求項３に記載の装置。", 3, new List<int> { 3 }).Level);
        }

        [Fact]
        public void DependNumbers_CitedClaimsAreReadFromTheClaimText()
        {
            // 請求項の引用でない数字は引用先ではない
            Assert.Empty(PickupDependNumbers.Execute("３本の脚を備える装置。"));
            Assert.Equal(new List<int> { 2 }, PickupDependNumbers.Execute("請求項 2に記載の装置。"));
            Assert.Equal(new List<int> { 2 }, PickupDependNumbers.Execute("請求項２に記載の装置。"));
            // With full-width numbers joined by 、, only the first one, 12, is taken.
            Assert.Equal(new List<int> { 12 }, PickupDependNumbers.Execute("請求項１２、１３に記載の装置。"));
            // 単体の番号のパターンより先に、番号を並べた書式が読まれる
            Assert.Equal(new List<int> { 1, 2, 3, 4 }, PickupDependNumbers.Execute("請求項1、2、3、、4"));
            Assert.Equal(new List<int> { 1, 2 }, PickupDependNumbers.Execute("請求項1請求項及び2"));
            // Behind 納付書, only the first number of the list counts.
            Assert.Equal(new List<int> { 1 }, PickupDependNumbers.Execute("納付書請求項1、、2、、3"));
            // 「請求項及び」で並べた番号はすべて引用先
            Assert.Equal(new List<int> { 1, 2 }, PickupDependNumbers.Execute("請求項及び1請求項及び2"));
            Assert.Equal(new List<int> { 1, 2, 3 }, PickupDependNumbers.Execute("請求項及び 1、2請求項及び3"));
            Assert.Equal(new List<int> { 1, 2, 3, 4 }, PickupDependNumbers.Execute("請求項及び 1、2、3及び4"));
            // 納付の記載は請求項を引用しない
            Assert.Empty(PickupDependNumbers.Execute("予納台帳納付額15000"));
        }

        [Fact]
        public void InventionName_TitleIsSplitAtConnectiveWords()
        {
            // The title is split at 及び into 画像を入力する装置 and 方法. Each part alone passes, while a name
            // matching neither part is reported.
            var check = new CheckInventionName("画像を入力する装置及び方法");

            Assert.Null(check.Execute("方法"));
            Assert.Null(check.Execute("画像を入力する装置"));
            Assert.NotNull(check.Execute("表示装置"));
        }

        [Fact]
        public void Preamble_NameWithBracketsIsMatchedAsWritten()
        {
            // The parentheses in 装置(A) must match literally, not as a regex group.
            Assert.Null(new CheckPreamble().Execute("装置(A)の制御方法", "装置(A)"));
        }

        [Theory]
        [InlineData("前記部材を備える。", "", CheckZenkiResult.ErrorType.従属先に記載なし_前記のみ存在_確定)]
        [InlineData("前記部材を備える。", "部材を有する。", CheckZenkiResult.ErrorType.エラーなし)]
        [InlineData("部材を備える。", "前記部材を有する。", CheckZenkiResult.ErrorType.従属先に前記付きの記載あり_前記の記載漏れ_確定)]
        public void Zenki_JudgesAntecedentUse(string after, string before, CheckZenkiResult.ErrorType expected)
        {
            var claim = new ClaimItem(1, "部材を備える装置。");
            // The three cases: 前記 with nothing in the cited claim is a confirmed error; 前記 after
            // an earlier bare 部材 is correct; a bare 部材 where the cited claim already wrote 前記部材 is
            // a confirmed missing 前記.
            Assert.Equal(expected, new CheckZenki2(claim, new List<ClaimItem>())._JudgeType_For_TEST("部材", after, before));
        }

        [Fact]
        public void ClaimElements_NounRunsAreElementsUpToTheEnd()
        {
            var elements = new PickupClaimElements("締結具と、受け部材とを備え、前記締結具は突起部").Execute();

            Assert.Contains("締結具", elements);
            Assert.Contains("受け部材", elements);
            Assert.Contains("突起部", elements);
            // The verb 備え between the nouns is not an element, and 突起部 at the very end of the text
            // still counts.
            Assert.DoesNotContain("備え", elements);
            // 「…を示す請求項１」の引用の前置きは要素に含めない
            Assert.DoesNotContain(new PickupClaimElements("位置を示す請求項１に記載の装置").Execute(), e => e.Contains("示す"));
        }

        [Fact]
        public void CompareToClaim_SentenceSideCountsEachSentenceWordOnce()
        {
            // 請求項の「部材」は三回、文は「部材」「用いる」の二語
            var ratios = new EVNELOR.Action.CompareSentences.CompareToClaim().Execute("部材と部材と部材とを備える装置。", "部材を用いる。");

            Assert.Equal(0.6, ratios.Item1, 6);
            // Item2 is 0.5 because the sentence has two words, 部材 and 用いる, counted once each, and
            // only 部材 is in the claim.
            Assert.Equal(0.5, ratios.Item2, 6);
        }

        [Fact]
        public void Trademark_StandaloneWordIsFound()
        {
            var paragraphs = new List<Paragraph> { new Paragraph(1, "ソニー製の装置を用いる。"), new Paragraph(2, "装置を用いる。") };

            // Only paragraph 1 contains the registered word; paragraph 2 has none.
            var item = Assert.Single(new TypoRegisteredTrademark(paragraphs).Search(new List<string> { "ソニー" }));
            Assert.Equal(new List<int> { 1 }, item.ParagraphNumbers);

            // 商標辞書の空行は語にならず、「+」は文字として探す。長いカタカナ語の段落もすぐに終わる
            var dir = TempDir();
            var config = Config(dir);
            var file = Path.Combine(dir, "trademark.txt");
            File.WriteAllLines(file, new[] { "ソニー", "", "C++" });
            config.TypoConfig.TradeMarkDictionaries.Add(new GALNOTO.Config.SubConfig.TradeMarkDictionary { Path = file, IsEnable = true });
            paragraphs.Add(new Paragraph(3, "C++で書いたインターフェースコントローラーユニットモジュールプログラムを用いる。"));
            // Running the search on another task lets the test fail after 10 seconds instead of
            // hanging on the long katakana run in paragraph 3.
            var search = System.Threading.Tasks.Task.Run(() => new TypoRegisteredTrademark(paragraphs).Search(config));
            Assert.True(search.Wait(TimeSpan.FromSeconds(10)));
            // Results follow dictionary order. The empty line adds no entry, and "C++" is searched
            // as plain text.
            Assert.Equal(new[] { "「ソニー」が出現しています。", "「C++」が出現しています。" }, search.Result.Select(i => i.DisplayName));
            Assert.Equal(new List<int> { 3 }, search.Result[1].ParagraphNumbers);
        }

        [Fact]
        public void Bracket_DoubleCornerPairIsCheckedOnce()
        {
            var items = new TypoBracket(new List<string> { "「あ」と『い。", "「う」。" }).Search();

            // The unclosed 『 is reported once, and the balanced 「」 pairs in both strings add
            // nothing.
            Assert.Single(items, i => i.DisplayName.Contains("『"));
            Assert.Single(items);
        }

        [Fact]
        public void NoSubject_ClauseWithSubjectIsNotReported()
        {
            var paragraphs = new List<Paragraph> { new Paragraph(1, "制御部が処理部に代わって動作する。"), new Paragraph(2, "処理部に代わって動作する。") };

            var item = Assert.Single(new TypoNoSubject(paragraphs).Search());
            // Paragraph 1 has the subject 制御部が, so only paragraph 2 is reported.
            Assert.Equal(new List<int> { 2 }, item.ParagraphNumbers);
        }

        [Fact]
        public void MissingDai_BareArticleNumberIsReportedWithItsCorrection()
        {
            var item = Assert.Single(new TypoMissing第("第２条に従い、２条の規定を適用する。").Spell());
            // The bare ２条 after the comma is reported together with its corrected form.
            Assert.Equal("２条 → 第２条", item.Item);
            Assert.Equal("第２条に直す", item.DisplayName);
            // 「第１２条」の「２条」は第の抜けではない
            Assert.Empty(new TypoMissing第("第２条及び第１２条に従う。").Spell());
        }

        [Fact]
        public void MissingZenki_MessageShowsTheHitAndClaimTextIsEscaped()
        {
            var items = new TypoMissing前記("制御部とする。\n2020-123456(A)を基準とする。\n前記2020-123456(A)を基準とする。").Search();

            // The hit is the span that was matched, 部とする, not the whole line.
            Assert.Contains(items, i => i.Item == "部とする");
            // 前記を除いた行（括弧を含む）は前の行にそのまま書かれている
            Assert.DoesNotContain(items, i => i.Item == "前記2020-123456(A)を基準とする。");
        }
    }
}
