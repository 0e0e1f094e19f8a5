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
using GALNOTO.EVNELOR.Model.Action.RequestForm;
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

        static Description Ja() => new Description(JaSpec, true);

        // helper "data" の小さな明細書（請求項２・３は「前記電極」「前記基板」を正しく使う）
        static Description JaFile() => new Description(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(EngineActionSubTests).Assembly.Location), "data", "ja_spec.txt")), true);

        static GALNOTO.Config.Config Config(string dir)
        {
            GALNOTO.Config.Config.SettingPath = dir;
            GALNOTO.Config.Config.ConfigFilePath = Path.Combine(dir, "config.xml");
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

            Assert.Contains(items, i => i.DisplayName == "段落の終わりの符号" && i.ParagraphNumbers.Contains(4));
            Assert.Contains(items, i => i.Item == "、、、、" || i.Item.Contains("、、、、"));
            // 字句の繰り返しは一行の中だけ：五行以上の段落（請求項の前の部分）は誤記ではない
            Assert.DoesNotContain(items, i => i.DisplayName.EndsWith("は余分な文字列です") && i.Item.Contains("\n"));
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
            File.WriteAllLines(config.TypoConfig.MixFilePath, new[] { "# 表記ゆれ", "●コンピュータ コンピューター[ERROR]表記を統一してください", "ネジ ねじ" });

            var items = new MixSearch(JaFile()).Search(config);

            var user = Assert.Single(items, i => i.Item == "コンピュータ コンピューター");
            Assert.Equal(VariousItem.Possibility.High, user.ErrorPossibility);
            Assert.Equal(AlertInfo.AlertLevel.Error, user.Info.Level);
            Assert.Equal("『コンピュータ コンピューター』は表記を統一してください", user.Info.Message);
            Assert.Equal(new List<int> { 7 }, user.ParagraphNumbers);
            Assert.DoesNotContain(items, i => i.Item == "ネジ ねじ");
        }

        [Fact]
        public void TypoSearchInClaim_ReportsNgWordsInClaims()
        {
            var dir = TempDir();
            var config = Config(dir);
            config.TypoConfig.NGFilePath = Path.Combine(dir, "ng.txt");
            File.WriteAllLines(config.TypoConfig.NGFilePath, new[] { "ネジ", "突起部[WARNING]定義を確認" });

            var items = new TypoUserDefined(Ja()).SearchAt(Ja().ClaimStruct.AllClaims, config.TypoConfig.NGFilePath, new List<UserDefinedItem>());

            var item = Assert.Single(items);
            Assert.Equal("突起部", item.Item);
            Assert.Equal(AlertInfo.AlertLevel.Warning, item.Info.Level);
        }

        [Fact]
        public void ClaimCheck_ReportsAntecedentWithoutIntroduction()
        {
            var d = Ja();
            Assert.Equal(new List<int> { 1 }, d.ClaimStruct.Claims[1].DependClaimNumbers);

            var results = new ClaimCheck(d).ExecuteAsync(new List<string>());

            var chain = Assert.Single(results);
            Assert.Equal("1,2", chain.headerTitle);
            Assert.Contains(chain.CheckResultList.List, r => r.Element == "突起部");
        }

        [Fact]
        public void ClaimCheck_CorrectAntecedentsAreNotReported()
        {
            var results = new ClaimCheck(JaFile()).ExecuteAsync(new List<string>());

            Assert.DoesNotContain(results.SelectMany(r => r.CheckResultList.List), r => r.Element == "電極" || r.Element == "基板");
        }

        [Fact]
        public void ClaimCheckEn_ReportsSaidWithoutIntroduction()
        {
            var text = "1 Epsilon\n請求項1 A device comprising a rotor and a shaft.\n請求項2 The device of claim 1, wherein said rotor has said blade.\n" +
                "2 Theta\nA device having a rotor.\n3 Gamma\n[0001] The device has a rotor and a shaft.\n";
            var d = new Description(text, "", "", "");
            var claims = new EVNELOR.Data.Claims.ClaimCollectionEn<EVNELOR.Data.Claims.ClaimItemEn>(d.DescriptionEn.Claims, "", "", "");

            var chain = Assert.Single(new ClaimCheckEn().ExecuteAsync(claims));

            Assert.Equal("1,2", chain.headerTitle);
            Assert.Contains(chain.CheckResultList.List, r => r.Element == "blade");
            Assert.DoesNotContain(chain.CheckResultList.List, r => r.Element == "rotor");
        }

        [Fact]
        public void NumberChecks_FindGapsAndKeepRisingNumbers()
        {
            var text = "【０００１】\nあ。\n【０００２】\nい。\n【０００４】\nう。\n【請求項１】\nえ。\n【請求項２】\nお。\n【図１】\n【図３】\n";

            var paragraphs = new CheckParagraphNumbers(new Description(text, true)).GetIllegalParagraph(text).ToList();
            var claims = CheckClaimhNumbers.Execute(text, Language.Japanease);
            var misc = CheckMiscNumbers.Execute(text, Language.Japanease);

            Assert.Equal(new[] { 4 }, paragraphs.Select(p => p.Number));
            Assert.Equal(new[] { 1, 2 }, claims.Select(c => c.Number));
            Assert.Equal(new[] { 1, 3 }, misc.Select(c => c.Number));
        }

        [Fact]
        public void RequestForm_BadIpcIsReported()
        {
            var form = ParserRequestForm.Parse("【提出書類】\n書類名：（特許願）\n国際特許分類：（Ｇ０６Ｆ１７／３０）\n");

            Assert.Equal("特許願", form.書類名);
            var item = Assert.Single(ValidateRequestForm.CheckIpcFormat(form));
            Assert.Equal("Ｇ０６Ｆ１７／３０", item.Item);
        }

        // ---- rules and branches the checks rest on ----

        [Theory]
        [InlineData("請求項１に記載の締結装置。", new[] { 1 })]
        [InlineData("請求項2に記載の締結装置。", new[] { 2 })]
        [InlineData("第1の部材と第2の部材とを備える締結装置。", new int[0])]
        public void DependNumbers_BothParsersAgree(string claim, int[] expected)
        {
            Assert.Equal(expected, PickupDependNumbers.Execute(claim));
            Assert.Equal(expected, PickupDependNumbers2.Execute(claim));
            Assert.Null(PickupDependNumbersCrossCheck.Execute(PickupDependNumbers.Execute(claim), PickupDependNumbers2.Execute(claim)));
        }

        [Fact]
        public void DependencyNumber_IndependentClaimWithNoIsFineAndSelfCitationIsCritical()
        {
            var check = new CheckDependencyNumber();

            Assert.Null(check.Execute("部材の一端を備える装置。", 1, new List<int>()));
            Assert.Equal(AlertInfo.AlertLevel.Critical, check.Execute("請求項に記載の装置。", 2, new List<int>()).Level);
            Assert.Equal(AlertInfo.AlertLevel.Critical, check.Execute("請求項３に記載の装置。", 3, new List<int> { 3 }).Level);
        }

        [Fact]
        public void InventionName_TitleIsSplitAtConnectiveWords()
        {
            var check = new CheckInventionName("画像を入力する装置及び方法");

            Assert.Null(check.Execute("方法"));
            Assert.Null(check.Execute("画像を入力する装置"));
            Assert.NotNull(check.Execute("表示装置"));
        }

        [Theory]
        [InlineData("前記部材を備える。", "", CheckZenkiResult.ErrorType.従属先に記載なし_前記のみ存在_確定)]
        [InlineData("前記部材を備える。", "部材を有する。", CheckZenkiResult.ErrorType.エラーなし)]
        [InlineData("部材を備える。", "前記部材を有する。", CheckZenkiResult.ErrorType.従属先に前記付きの記載あり_前記の記載漏れ_確定)]
        public void Zenki_JudgesAntecedentUse(string after, string before, CheckZenkiResult.ErrorType expected)
        {
            var claim = new ClaimItem(1, "部材を備える装置。");
            Assert.Equal(expected, new CheckZenki2(claim, new List<ClaimItem>())._JudgeType_For_TEST("部材", after, before));
        }

        [Fact]
        public void ClaimElements_NounRunsAreElementsUpToTheEnd()
        {
            var elements = new PickupClaimElements("締結具と、受け部材とを備え、前記締結具は突起部").Execute();

            Assert.Contains("締結具", elements);
            Assert.Contains("受け部材", elements);
            Assert.Contains("突起部", elements);
            Assert.DoesNotContain("備え", elements);
        }

        [Fact]
        public void Trademark_StandaloneWordIsFound()
        {
            var paragraphs = new List<Paragraph> { new Paragraph(1, "ソニー製の装置を用いる。"), new Paragraph(2, "装置を用いる。") };

            var item = Assert.Single(new TypoRegisteredTrademark(paragraphs).Search(new List<string> { "ソニー" }));
            Assert.Equal(new List<int> { 1 }, item.ParagraphNumbers);
        }

        [Fact]
        public void Bracket_DoubleCornerPairIsCheckedOnce()
        {
            var items = new TypoBracket(new List<string> { "「あ」と『い。", "「う」。" }).Search();

            Assert.Single(items, i => i.DisplayName.Contains("『"));
            Assert.Single(items);
        }

        [Fact]
        public void NoPeriod_OnlyLinesWithoutEndMarkAreReported()
        {
            var items = new TypoNoPeried(Ja()).Search();

            var item = Assert.Single(items);
            Assert.Equal(new List<int> { 4 }, item.ParagraphNumbers);
        }

        [Fact]
        public void NoSubject_ClauseWithSubjectIsNotReported()
        {
            var paragraphs = new List<Paragraph> { new Paragraph(1, "制御部が処理部に代わって動作する。"), new Paragraph(2, "処理部に代わって動作する。") };

            var item = Assert.Single(new TypoNoSubject(paragraphs).Search());
            Assert.Equal(new List<int> { 2 }, item.ParagraphNumbers);
        }

        [Fact]
        public void MissingZenki_MessageShowsTheHitAndClaimTextIsEscaped()
        {
            var items = new TypoMissing前記("制御部とする(A)前記部材。").Search();

            Assert.Contains(items, i => i.Item == "部とする");
        }
    }
}
