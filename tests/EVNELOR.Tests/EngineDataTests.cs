/*
 * These tests check the parsing layer: Description for Japanese and English specifications, the
 * preprocessing done by InputData, and the smaller types the parser relies on. Those types are
 * claim collections, the abstract, claim sequences, placeholder tokens, English symbol sort keys
 * and search history. Each test builds an object from the sample file or from a short literal,
 * often through the Description(text, bool) overload, and asserts on the structure it exposes. The
 * tests share no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using EVNELOR.Data.Descriptions;
using Xunit;

namespace EVNELOR.Tests
{
    /// <summary>
    /// 明細書の解析（helper "data" の範囲）：日本語・英語の Description、入力の前処理 InputData と、
    /// それらが頼る規則（段落番号・請求項の分割・系列・置き換え記号・符号の並び順）。
    /// </summary>
    public class EngineDataTests
    {
        /// <summary>
        /// The data folder is resolved relative to the test assembly, so the samples are found
        /// whatever the working directory is.
        /// </summary>
        static string Data(string name) =>
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(EngineDataTests).Assembly.Location), "data", name));

        // ---- 解析（ジョブごとに1つ） -------------------------------------------------------

        [Fact]
        public void JapaneseSpecificationIsParsedIntoRequestFormClaimsParagraphsAndSections()
        {
            var d = new Description(Data("ja_spec.txt"), "", "", "");

            Assert.False(d.IsEnglish);
            Assert.Equal(Language.Japanease, d.Language);
            Assert.False(d.IsNonParagraphNumber);
            Assert.Equal("特許願", d.RequestForm.書類名);
            Assert.Equal("Ｐ２０２６－００１", d.RequestForm.整理番号);

            // 段落0は最初の段落番号より前（提出書類・請求の範囲・見出し）、段落n は【０００n】の後
            Assert.Equal(9, d.ParagraphCount);
            // Paragraph 0 holds all the text before the first paragraph marker, including the
            // claims.
            Assert.Contains("【請求項１】", d.GetParagraph(0));
            Assert.StartsWith("本発明は、半導体装置に関する。", d.GetParagraph(1));
            Assert.StartsWith("１０　基板", d.GetParagraph(8));

            Assert.True(d.ContainsClaims);
            Assert.Equal(new[] { 1, 2, 3 }, d.ClaimStruct.Claims.Select(c => c.ClaimNumber));
            // GetClaimItem is looked up by claim number, starting from 1. The text it returns
            // leaves out the 【請求項ｎ】 heading.
            Assert.Equal("前記電極は、銅からなる、請求項１に記載の半導体装置。", d.ClaimStruct.GetClaimItem(2).Text);
            Assert.Empty(d.ClaimStruct.GetClaimItem(1).DependClaimNumbers);
            Assert.Equal(new[] { 1 }, d.ClaimStruct.GetClaimItem(2).DependClaimNumbers);
            Assert.Equal(DependType.Independent, d.ClaimStruct.GetClaimItem(1)._DependType);
            Assert.Equal(DependType.Single, d.ClaimStruct.GetClaimItem(2)._DependType);

            // 見出しを含む段落から各部の範囲が決まる
            Assert.Equal(1, d.EndBackground);
            // Paragraph 4 holds the means heading and paragraph 5 the figure-explanation heading.
            // The asserts below show that Means runs 4 to 5 while Embodiment starts at 5, so
            // paragraph 5 belongs to both.
            Assert.Equal(4, d.GetParagraphNumberOfMeans());
            Assert.Equal(5, d.GetParagraphNumberOfFigExplanation());
            Assert.Equal(new[] { 5, 6, 7 }, d.Embodiment.Select(p => p.Number));
            Assert.Equal(new[] { 4, 5 }, d.Means.Select(p => p.Number));
            // Carriage returns are removed so that the comparison does not depend on the line
            // ending.
            Assert.Equal("【要約書】\n放熱性に優れた半導体装置を提供する。\n", d.Abstract.Replace("\r", ""));
            Assert.True(d.ContainsMeans);

            // 《【…】》の見出しの後に次の見出しがなければ、その部分は本文の終わりまで
            Assert.Equal("放熱性を高める。", new Description("本文。\n\n《【課題】》\n放熱性を高める。\n", true).OnlyProblem);
            Assert.Equal("\n基板を備える。\n", new Description("本文。\n\n《【解決手段】》\n基板を備える。\n", true).OnlyMeans);
            Assert.Equal("\n装置１を備える。\n", new Description("本文。\n\n《【発明を実施するための形態】》\n装置１を備える。\n", true).OnlyEmbodiement);
        }

        [Fact]
        public void EnglishSpecificationIsParsedIntoSectionsParagraphsAndClaims()
        {
            var d = new Description(Data("en_spec.txt"), "", "", "");
            var en = d.DescriptionEn;

            Assert.True(d.IsEnglish);
            Assert.Equal(Language.English, d.Language);
            Assert.False(en.IsNonParagraphNumber);
            Assert.StartsWith("[0001] The present invention", en.Description);
            Assert.Equal("A semiconductor device with good heat dissipation includes a substrate 10 and an electrode 20.", en.Abstract);
            Assert.Equal(5, en.ParagraphCount);
            // GetParagraph keeps the [0003] marker, while GetSentence at the same index holds the
            // paragraph's text.
            Assert.Contains("[0003]", en.GetParagraph(3));
            Assert.Contains("substrate 10", en.GetSentence(3));

            Assert.True(en.ContainsClaims);
            var claims = en.ClaimCollection.ToList();
            Assert.Equal(new[] { 1, 2, 3 }, claims.Select(c => c.ClaimNumber));
            Assert.Equal(new[] { 1 }, claims[1].DependClaimNumbers);
            Assert.Equal(new[] { 1, 2 }, claims[2].DependClaimNumbers);
            Assert.Equal(new[] { DependType.Independent, DependType.Single, DependType.Multiple }, claims.Select(c => c._DependType).ToArray());
            // Here the chains are joined with colons. ClaimSeqenceGeneratorEn joins them with
            // commas.
            Assert.Equal(new[] { "1:3", "1:2:3" }, claims[2].ClaimSequences);
            // claim ごとに番号を挙げた引用は、その番号をすべて拾う
            Assert.Equal(new[] { 1, 2 }, new ClaimItemEn(3, " The device according to claim 1 or claim 2.", "", "", "").DependClaimNumbers);
        }

        [Fact]
        public void InputIsCleanedOfCommentsAsEachOptionSays()
        {
            // The raw text contains one example of each kind of thing that can be removed. These
            // are a line before 【書類名】, a # line comment, text after a paragraph marker on the same
            // line, a trailing // comment, and a [[ ]] block spanning two lines.
            const string raw = "メモ\n【書類名】明細書\n# 行のコメント\n【０００１】仮の番号\n本文です。//あとで直す\n[[複数行の\nコメント]]次の文。\n";

            var none = new InputData(raw);
            none.DeleteComments(false, false, false, false);
            // With every option off, the text comes back unchanged.
            Assert.Equal(raw, none.Text);

            var all = new InputData(raw + "\u001c");
            all.DeleteComments(true, true, true, true);
            // Compared with the raw text, the result has lost メモ, the # line, 仮の番号, //あとで直す and
            // the bracketed block. 次の文 now follows 本文です directly on one line.
            Assert.Equal("【書類名】明細書\n【０００１】\n本文です。次の文。\n", all.Text.Replace("\r", ""));
        }

        [Fact]
        public void PdfAndJPlatPatCopiesAreTrimmedOnlyWhenRecognised()
        {
            // The text is recognised by its (19) header.
            var pdf = new InputData("(19)【発行国】日本国特許庁（ＪＰ）♯【請求項１】♯基板を備える装置。");
            pdf.TrimAutomaticallyForPDF();
            // The expected lines show each ♯ turned into a line break, plus further breaks before
            // ＪＰ） and before 請求項１】.
            Assert.Equal(new[] { "(19)【発行国】日本国特許庁（", "ＪＰ）", "【", "請求項１】", "基板を備える装置。" },
                pdf.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None));

            var plain = new InputData("【請求項１】♯基板を備える装置。");
            plain.TrimAutomaticallyForPDF();
            plain.TrimAutomaticallyForJPlatPat();
            // Without that header, neither trim changes the text.
            Assert.Equal("【請求項１】♯基板を備える装置。", plain.Text);

            var jpp = new InputData("書誌\n特許請求の範囲\n【請求項１】\n基板を備える装置。\n要　　　　約\n要約の本文");
            jpp.TrimAutomaticallyForJPlatPat();
            Assert.Equal("特許請求の範囲\n【請求項１】\n基板を備える装置。\n", jpp.Text);
        }

        // ---- 解析が頼る規則と分岐 ----------------------------------------------------------

        [Fact]
        public void TextWithoutBlankLinesIsTakenAsHavingNoParagraphNumbers()
        {
            // The text has no blank lines, so it is read as having no paragraph numbers. Each
            // heading's text is on the same line as the heading.
            var d = new Description("【技術分野】本発明は装置に関する。\n【背景技術】従来の装置がある。\n【課題を解決するための手段】装置は基板を備える。\n" +
                                    "【発明を実施するための形態】装置１は基板１０を備える。\n【符号の説明】１０　基板\n", true);

            Assert.True(d.IsNonParagraphNumber);
            // Single asserts exactly one entry, and that entry holds the 技術分野 text up to the end
            // of its line.
            Assert.Equal("本発明は装置に関する。\n", d.DescriptionNonPara.Background.Single().Text);
            Assert.Equal("装置は基板を備える。\n", d.DescriptionNonPara.Means.Single().Text);
            Assert.Equal("装置１は基板１０を備える。\n", d.DescriptionNonPara.Embodiment.Single().Text);
            Assert.Equal("１０　基板\n", d.DescriptionNonPara.SymbolExplanation.Single().Text);
            Assert.False(d.ContainsClaims);
            // 請求の範囲は【請求項ｎ】の見出しを越えて、次の見出しまで
            Assert.Equal("【請求項１】基板を備える装置。\n", new DescriptionNonParagraph("【特許請求の範囲】【請求項１】基板を備える装置。\n【技術分野】本発明は装置に関する。\n").Claims.Single().Text);
        }

        [Fact]
        public void IndentedLinesOfTextWithoutBlankLinesBecomeNumberedMarkers()
        {
            var d = new Description("【技術分野】\n 本発明は装置に関する。\n 従来の装置がある。\n", true);

            Assert.True(d.IsNonParagraphNumber);
            // Each indented line loses its leading space and gets a marker 「￡ｎｎｎｎｎ」, numbered from
            // 1 in five full-width digits. The marked lines are then joined into one text.
            Assert.Equal("「￡００００１」本発明は装置に関する。「￡００００２」従来の装置がある。\n", d.DescriptionNonPara.Background.Single().Text);
        }

        [Fact]
        public void ParagraphMarkersInEveryBracketFormStartParagraphsNumberedByTheirMarker()
        {
            // The markers use three bracket forms: 【】, full-width ［］ and ASCII [].
            var d = new Description("前文\n\n【０００２】\n二つ目。\n\n［０００３］\n三つ目。\n\n[0004]\n四つ目。\n", true);

            // The index of a paragraph equals its marker number. Paragraph 1 has no marker, so it
            // is an empty string, and paragraph 0 is the text before the first marker.
            Assert.Equal(new[] { "前文\n", "", "二つ目。\n", "三つ目。\n", "四つ目。\n" }, d.Paragraph.Select(p => p.Replace("\r", "")));
        }

        [Fact]
        public void ClaimsAreCutAtTheDescriptionHeadingAndSplitOnEveryClaimHeading()
        {
            var claims = new ClaimCollection("【特許請求の範囲】\n【請求項１】\n基板を備える装置。\n【請求項２】\n電極を更に備える、請求項１に記載の装置。\n【発明の詳細な説明】\n【請求項３】のような記載\n");

            // The 【請求項３】 that appears after 【発明の詳細な説明】 is not taken as a claim.
            Assert.Equal(new[] { "基板を備える装置。", "電極を更に備える、請求項１に記載の装置。" }, claims.Claims.Select(c => c.Text));
            // Without a 【特許請求の範囲】 heading, no claims are found.
            Assert.Empty(new ClaimCollection("【請求項１】\n見出しのない請求項。\n").Claims);
        }

        [Fact]
        public void AbstractPartsAreTakenAfterTheirMarkersUpToTheLengthGuidance()
        {
            var a = new Abstract(new Description("本文。\n\n【要約書】\n「課題」も放熱性を高める。「課題」およそ５０字から１００字で書く。\n", true));

            // The result leaves out the も that follows the first marker, and ends before the
            // length guidance that follows the second 「課題」.
            Assert.Equal("放熱性を高める。", a.Problem);
            // A text without 【要約書】 gives an empty Problem.
            Assert.Equal(string.Empty, new Abstract(new Description("【０００１】\n本文。\n", true)).Problem);
        }

        [Fact]
        public void EnglishCollectionTurnsAKanjiNumberedHeaderIntoAnError()
        {
            // The kanji numeral 一 cannot be parsed as a number. The resulting FormatException is
            // wrapped in an ApplicationException.
            var ex = Assert.Throws<ApplicationException>(() => new ClaimCollectionEn<IClaimItem>("請求項一] A device.", "", "", ""));
            Assert.IsType<FormatException>(ex.InnerException);
        }

        [Fact]
        public void ClaimChainsAreReadWithEitherSeparator()
        {
            var seqs = new ClaimSequences(new List<string> { "1:2:3", "1,3", "2-4,5" });

            // Both : and , separate numbers. A hyphenated piece yields only its first number, so
            // "2-4,5" becomes 2 and 5.
            Assert.Equal(new[] { new[] { 1, 2, 3 }, new[] { 1, 3 }, new[] { 2, 5 } }, seqs.ToListOfQueue().Select(q => q.ToArray()));
        }

        [Fact]
        public void PlaceholderTokensAreDistinctForDistinctNumbers()
        {
            var r = new ConstWordReplace();
            // A distinct token is required for every number from 0 to 119.
            var tokens = Enumerable.Range(0, 120).Select(r.GetReplacedString).ToList();

            Assert.Equal(tokens.Count, tokens.Distinct().Count());
        }

        [Fact]
        public void EnglishSymbolsSortByTheirDigits()
        {
            var names = new[] { "12a", "１０", "2" }.Select(s => new SymbolNameEn("Part", s)).ToList();

            // Full-width digits become ASCII and letters are kept, so "１０" becomes "10" and "12a"
            // stays "12a".
            Assert.Equal(new[] { "12a", "10", "2" }, names.Select(n => n.SymbolForSort));
            // A symbol without digits gets the prefix "00".
            Assert.Equal("00abc", new SymbolNameEn("Part", "abc").SymbolForSort);
        }

        [Fact]
        public void RepeatedSearchesAreListedOnceNewestFirst()
        {
            var history = new SearchHistoryList();
            history.Add("基板", EVNELOR.Action.SearchWord.SearchType.OR);
            history.Add("電極", EVNELOR.Action.SearchWord.SearchType.OR);
            history.Add("基板", EVNELOR.Action.SearchWord.SearchType.OR);
            history.Add("電極");

            // A repeated word moves to the front instead of being listed twice. A call to Add
            // without a search type also counts as a repeat.
            Assert.Equal(new[] { "電極", "基板" }, history.SHList);
        }
    }
}
