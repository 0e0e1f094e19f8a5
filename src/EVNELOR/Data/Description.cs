/*
 * Parses a patent specification and gives access to its paragraphs and sections. Initialize
 * chooses the language by the share of ASCII letters, digits, periods, commas and whitespace.
 * English text is handed whole to DescriptionEnglish. Japanese text has its paragraph markers
 * normalized, then its claims, abstract and paragraphs parsed, and its means and embodiment
 * paragraph ranges assigned. Section getters such as OnlyProblem cut Text between a 《【…】》 heading
 * and the next heading that follows a blank line. Paragraph positions such as BeginEmbodiment and
 * the Background range are recomputed from paragraphList on every read.
 */
using EVNELOR.Data.Claims;
using EVNELOR.Data.Descriptions;
using EVNELOR.Extensions;
using GALNOTO.EVNELOR.Model.Action.RequestForm;
using GALNOTO.EVNELOR.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace EVNELOR.Data
{
    public partial class Description : IDescription
    {
        /// <summary>
        /// Set by AssignEmbodimentParagraphs and AssignMeansParagraphs for Japanese text only. For
        /// English text they stay null.
        /// </summary>
        IEnumerable<Paragraph> EmbodimentParagraphs;
        IEnumerable<Paragraph> MeansParagraphs;
        bool claimsFound;
        bool meansFound;

        /// <summary>
        /// Built only for Japanese text that contains 【請求項 or ＜請求項. Otherwise it stays null.
        /// </summary>
        public ClaimCollection ClaimStruct;

        #region Essential Private Fields
        private readonly string sdModelPath;
        private readonly string posModelPath;
        private readonly string tagDictPath;

        /// <summary>
        /// BuildName puts this value inside 【】. While it is empty, the pattern is just 【】.
        /// </summary>
        internal string nameHeading = "";
        /// <summary>
        /// The problem heading 【課題】; ContainsMeans and ExtractProblem both use it.
        /// </summary>
        internal string problemHeading = "【課題】";
        internal string meansHeading = "【解決手段】";
        internal string embodimentHeading = "【発明を実施するための形態】";
        internal string figureHeading = "【図面の簡単な説明】";
        public string headerTitleBackground = "【背景技術】";

        /// <summary>
        /// Filled by SplitParagraphs. Index 0 holds the text before the first marker, and index n
        /// holds paragraph n when the markers are numbered consecutively.
        /// </summary>
        internal List<string> paragraphList = new List<string>();

        RequestForm requestFormData = new RequestForm();

        bool englishFlag;
        bool nonParagraphFlag;
        DescriptionEnglish englishDescription;
        DescriptionNonParagraph nonParagraphDescription;

        string textBody;
        string abstractBody = string.Empty;
        #endregion


        /// <summary>
        /// Only the English path reads the three model paths, passing them to DescriptionEnglish.
        /// </summary>
        public Description(string data, string sdModelPath, string posModelPath, string tagDictPath)
        {
            this.sdModelPath = sdModelPath;
            this.posModelPath = posModelPath;
            this.tagDictPath = tagDictPath;
            Initialize(data);
        }

        public Description(string data, bool IsJapanease)
        {
            // Throws unless the flag is true.
            if (!IsJapanease)
            {
                throw new Exception("USe This Constructor On JapANEASE SUPPORT");
            }

            this.sdModelPath = string.Empty;
            this.posModelPath = string.Empty;
            this.tagDictPath = string.Empty;

            this.Initialize(data);
        }

        public List<Paragraph> Paragraphs
        {
            get
            {
                // Builds a new list on each call and numbers the paragraphs by list position. For
                // English text paragraphList is never filled, so the list is empty.
                return paragraphList
                    .Select((p, i) => new Paragraph(i, p))
                    .ToList();
            }
        }

        public RequestForm RequestForm
        {
            get { return requestFormData; }
            private set { requestFormData = value; }
        }

        public IEnumerable<Paragraph> Embodiment
        {
            get { return EmbodimentParagraphs; }
            private set { EmbodimentParagraphs = value; }
        }
        public IEnumerable<Paragraph> Means
        {
            get { return MeansParagraphs; }
            private set { MeansParagraphs = value; }
        }
        public bool ContainsExplainSymbols
        {
            get
            {
                // Runs the full section extraction on every read.
                return OnlyExplainSymbols.Trim() != string.Empty;
            }
        }
        public bool ContainsClaims
        {
            get { return claimsFound; }
            private set { claimsFound = value; }
        }
        public bool ContainsMeans
        {
            get { return meansFound; }
            private set { meansFound = value; }
        }
        public int ParagraphCount
        {
            get
            {
                return paragraphList.Count;
            }
        }
        public bool IsEnglish
        {
            get { return englishFlag; }
            private set { englishFlag = value; }
        }
        public bool IsNonParagraphNumber
        {
            get { return nonParagraphFlag; }
            private set { nonParagraphFlag = value; }
        }
        public DescriptionEnglish DescriptionEn
        {
            get { return englishDescription; }
            private set { englishDescription = value; }
        }
        public DescriptionNonParagraph DescriptionNonPara
        {
            get { return nonParagraphDescription; }
            private set { nonParagraphDescription = value; }
        }
        public int BeginEmbodiment
        {
            get
            {
                return GetBeginEmbodimentParaNumber();
            }
        }
        public int EndEmbodiment
        {
            get
            {
                return FindEndEmbodiment();
            }
        }

        // 背景技術
        public bool ContainsBackground
        {
            get
            {
                // True when Text contains 【技術分野】, the heading that FindBeginBackground uses as the
                // start of the range.
                return HasBackgroundMarker();
            }
        }
        public int BeginBackground
        {
            get
            {
                return FindBeginBackground();
            }
        }
        public int EndBackground
        {
            get
            {
                return FindEndBackground();
            }
        }
        public IEnumerable<Paragraph> Background
        {
            get
            {
                // Covers BeginBackground to EndBackground inclusive. With no paragraphs, as for
                // English text, Begin is 0 and End is -1, so the count is 0 and the list is empty.
                return Enumerable.Range(BeginBackground, EndBackground - BeginBackground + 1)
                    .Select(n => ParagraphAt(n)).ToList();
            }
        }

        public string OnlyProblem { get { return ExtractProblem(); } }
        /// <summary>
        /// The section starts after 《【課題】》. It ends at the next line that follows a blank line and
        /// opens with 《【 or 【【 (target[0] is 【); the match runs to the last closing bracket on that
        /// line. Newlines are removed from the result.
        /// </summary>
        private string ExtractProblem()
        {
            if (IsEnglish)
                return string.Empty;

            string target = problemHeading;
            string begin = "《" + target + "》";
            int begpos = Text.IndexOf(begin) + begin.Length;

            var result = paragraphList.Exists(p => p.Contains(begin));
            if (!result) return string.Empty;
            var regex_end = new Regex(@"\n{2}(【|《)" + target[0] + "(.+)+(】|》)");
            string rest = regex_end.Match(Text.Substring(begpos)).Value;

            // With no later heading the section runs to the end of the text. Otherwise IndexOf
            // searches the whole Text, so a matching string earlier in the text can give an endpos
            // before begpos, and Substring would then throw.
            int endpos = rest == string.Empty ? Text.Length : Text.IndexOf(rest);
            string mixedtext = Text.Substring(begpos, endpos - begpos);

            var regex_clean = new Regex(@"\n");
            return regex_clean.Replace(mixedtext, string.Empty);
        } // 課題部分のテキストの取得
        public string OnlyMeans { get { return ExtractMeans(); } }
        /// <summary>
        /// Cuts the 《【解決手段】》 section the same way as ExtractProblem, but keeps the line breaks.
        /// </summary>
        private string ExtractMeans()
        {
            if (IsEnglish)
                return string.Empty;

            string target = meansHeading;
            string begin = "《" + target + "》";
            int begpos = Text.IndexOf(begin) + begin.Length;

            var result = paragraphList.Exists(p => p.Contains(begin));
            if (!result) return string.Empty;
            var regex_end = new Regex(@"\n{2}(【|《)" + target[0] + "(.+)+(】|》)");
            string rest = regex_end.Match(Text.Substring(begpos)).Value;

            int endpos = rest == string.Empty ? Text.Length : Text.IndexOf(rest);
            return Text.Substring(begpos, endpos - begpos);
        } // 解決手段部分のテキストの取得
        public string OnlyEmbodiement { get { return ExtractEmbodiment(); } }
        private string ExtractEmbodiment()
        {
            if (IsEnglish)
                return string.Empty;

            string target = embodimentHeading;
            string begin = "《" + target + "》";
            int begpos = Text.IndexOf(begin) + begin.Length;

            int endpos;

            var result = paragraphList.Exists(p => p.Contains(begin));
            if (!result) return string.Empty;
            var regex_end = new Regex(@"\n{2}(【|《)" + target[0] + "(.+)+(】|》)");
            string rest = regex_end.Match(Text.Substring(begpos)).Value;
            endpos = rest == string.Empty ? Text.Length : Text.IndexOf(rest);

            // An end at or before the start yields an empty string instead of reaching Substring
            // with a negative length.
            if ((endpos - begpos) <= 0)
                return string.Empty;

            return Text.Substring(begpos, endpos - begpos);
        } // 発明を実施するための形態部分のテキストの取得
        public string OnlyExplainSymbols { get { return ExtractExplainSymbols(); } }

        /// <summary>
        /// Takes the text after 《【図面の簡単な説明】》 up to the next blank-line heading of the same form.
        /// With no such heading, it runs to the end of the text.
        /// </summary>
        private string ExtractExplainSymbols()
        {
            if (IsEnglish)
                return string.Empty;

            string text;

            string target = "【図面の簡単な説明】";
            string begin = "《" + target + "》";
            int begpos = Text.IndexOf(begin) + begin.Length;

            var result = paragraphList.Exists(p => p.Contains(begin));
            if (!result) return string.Empty;
            text = Text.Substring(begpos);

            var regex = new Regex(@"\n{2}(【|《)" + target[0] + "(.+)+(】|》)");
            if (regex.IsMatch(text))
            {
                return regex.Split(text)[0];
            }

            return text;
        }

        public string Name
        {
            get
            {
                return BuildName();
            }
        }
        public string Text
        {
            get { return textBody; }
            private set { textBody = value; }
        }
        public string Abstract
        {
            get { return abstractBody; }
            private set { abstractBody = value; }
        }

        /// <summary>
        /// The order of steps matters. Markers are normalized before the blank-line test and the
        /// claim scan. IsEnglish is set false before FindEndEmbodiment reads it. SplitParagraphs
        /// must fill paragraphList before the two Assign methods index into it.
        /// </summary>
        void Initialize(string data)
        {
            Text = data;

            // The ratio is an integer percent. For example, 700 matching characters out of 1000
            // gives 70, so the text is English; exactly 60 stays Japanese.
            if (CalculateEnglishRatio(data) > 60)
            {
                // 60% を超えて英数字: 英語の明細書として処理
                IsEnglish = true;
                ContainsClaims = false;
                ContainsMeans = false;
                Abstract = string.Empty;
                DescriptionEn = new DescriptionEnglish(data, sdModelPath, posModelPath, tagDictPath);
            }
            else
            {
                // 日本語の明細書
                RequestForm = ParserRequestForm.Parse(data);
                data = ConvertParagraphMarkers(data);
                data = ConvertFullWidthNumbers(data);
                IsEnglish = false;
                // Text with no blank line, after conversion, is treated as having no paragraph
                // numbers.
                IsNonParagraphNumber = !new Regex(@"\n\n").IsMatch(data);

                if (IsNonParagraphNumber)
                {
                    DescriptionNonPara = new DescriptionNonParagraph(data);
                }

                if (data.Contains("【請求項") || data.Contains("＜請求項"))
                {
                    ClaimStruct = new ClaimCollection(data);
                    ContainsClaims = true;
                }
                else
                {
                    ContainsClaims = false;
                }
                ContainsMeans = data.Contains(problemHeading);
                ExtractAbstract(data);
                SplitParagraphs(data);
                AssignEmbodimentParagraphs();
                AssignMeansParagraphs();
            }
        }

        /// <summary>段落番号の印（【０００１】・[0001]・[0001-0002] など）。ここから新しい段落が始まる</summary>
        internal const string ParagraphMarker = @"(【|\[|〔|［)\d{4}(\-\d{4})?(】|\]|〕|］)";

        void SplitParagraphs(string data)
        {
            string[] buf;
            // Matches bracketed numbers such as 【０００１】, [0001] or [0001-0002] in lenticular,
            // half-width, full-width or tortoise-shell brackets. Each one is put on a line of its
            // own, which ends the current paragraph.
            var escapeText = ParagraphMarker;
            var newLine = Environment.NewLine;
            var regex = new Regex(escapeText);
            buf = regex.Replace(data, Environment.NewLine + "$0" + Environment.NewLine)
                .Split(new string[] { newLine }, StringSplitOptions.RemoveEmptyEntries);

            var sb = new StringBuilder();
            // Only the first marker adds padding. If its number is 3, blank entries go at indices
            // 1 and 2 so that paragraph 3 lands at index 3. Later gaps in the numbering are not
            // padded.
            bool isUsed = true;

            foreach (var str in buf)
            {
                // A marker line starts a new paragraph; the marker itself is not kept in the text.
                if (regex.IsMatch(str))
                {
                    // Stores the text gathered before this marker. The text before the first
                    // marker therefore becomes index 0, even when it is empty.
                    paragraphList.Add(sb.ToString());
                    sb = new StringBuilder();

                    if (isUsed)
                    {
                        var n = Regex.Match(str, @"\d{4}").Value.ToInt();
                        for (int i = 1; i < n; i++)
                        {
                            paragraphList.Add(string.Empty);
                        }
                        isUsed = false;
                    }
                }
                else
                {
                    sb.AppendLine(str);
                }
            }

            // The final paragraph is kept only if it has text.
            if (sb.ToString() != string.Empty)
            {
                paragraphList.Add(sb.ToString());
            }
        }

        /// <summary>
        /// Example: 【解決手段】 in paragraph 5 and the embodiment heading in paragraph 20 give
        /// paragraphs 6 to 20. With no embodiment heading, endPos 0 falls below begPos and becomes
        /// the last index. When both positions are 0, the whole list is taken.
        /// </summary>
        private void AssignMeansParagraphs()
        {
            var begPos = GetParagraphNumberOfMeans();
            var endPos = GetBeginEmbodimentParaNumber();

            if (endPos < begPos)
                endPos = ParagraphCount - 1;

            // The Select is not materialized, so Means reads paragraphList each time it is
            // enumerated.
            if (endPos == 0)
                Means = Enumerable.Range(begPos, ParagraphCount - begPos).Select(i => CreateTailParagraph(i));
            else
                Means = Enumerable.Range(begPos, endPos - begPos + 1).Select(x => CreateRangeParagraph(x));

            if (Means == null)
                Means = new List<Paragraph>();
        }

        private void AssignEmbodimentParagraphs()
        {
            var begPos2 = GetBeginEmbodimentParaNumber();
            var endPos2 = FindEndEmbodiment();

            // An end before the start is replaced by the last index. This includes the -1 that
            // FindEndEmbodiment returns for an empty list.
            if (endPos2 - begPos2 < 0)
                endPos2 = this.ParagraphCount - 1;

            var list = Enumerable.Range(begPos2, endPos2 - begPos2 + 1)
            .Select(i => CreateBodyParagraph(i))
            .ToList();

            if (!list.Any())
            {
                this.Embodiment = new List<Paragraph>();
                return;
            }

            // Text after a doubled 。 in the last paragraph is dropped. For example, "…する。。符号"
            // keeps only "…する".
            string lastExplain = list.Last().Text;
            var identifireInExplain = new Regex(@"。。");
            if (identifireInExplain.IsMatch(lastExplain))
            {
                var cutString = identifireInExplain.Split(lastExplain)[0];
                list[list.Count - 1] = new Paragraph(list.Last().Number, cutString);
            }

            this.Embodiment = list;


            if (Embodiment == null)
                this.Embodiment = new List<Paragraph>();
        }

        string ConvertParagraphMarkers(string src)
        {
            // Runs only on text that has no blank line and has at least one newline followed by a
            // space.
            var checkRegex = new Regex(@"\n\n");
            if (checkRegex.IsMatch(src)) return src;

            const string regexText = @"(\n[ ])+";
            var regex = new Regex(regexText);
            if (!regex.IsMatch(src)) return src;

            var matchCollection = regex.Matches(src);
            string result = src;
            int cnt = 0;

            // Each pass replaces the first remaining match in the updated string, so markers are
            // numbered in text order. The newline and spaces of each run are consumed.
            foreach (Match m in matchCollection)
            {
                // Each run of line starts with a half-width space becomes the next paragraph
                // marker, counted from 1 in text order.
                var replaceText = (++cnt).ToParagraphFormat();
                result = regex.Replace(result, replaceText, 1);
            }

            return result;
        }

        string ConvertFullWidthNumbers(string src)
        {
            var excludeRegExp = new Regex(@"【(課題|解決手段|図\s?\d+|符号の説明|付記【)】|｝");
            // Any of the listed headings, or a ｝, leaves the whole text unchanged.
            if (excludeRegExp.IsMatch(src)) return src;

            const string regexText = @"(\n\[(?<cnt>\d+)\])";
            var regex = new Regex(regexText);
            if (!regex.IsMatch(src)) return src;

            var matchCollection = regex.Matches(src);
            string result = src;

            foreach (Match m in matchCollection)
            {
                // A half-width bracketed number at the start of a line becomes a full-width number
                // in full-width brackets, with its digits and line start kept; for example, [12]
                // becomes ［１２］ and [0004] becomes ［０００４］.
                var replaceText = m.Groups[@"cnt"].Value.ToInt()
                .ToZenkaku().PadLeft(m.Groups[@"cnt"].Length, '０');
                // String.Replace changes every copy of this match at once. A repeated marker is
                // therefore converted on its first pass, and later passes find nothing to replace.
                result = result.Replace(m.Value, $"\n［{replaceText}］");
            }

            return result;
        }

        /// <summary>
        /// Returns matching characters as a percentage of all characters. Text with no matching
        /// character, including empty text, returns 0 without dividing.
        /// </summary>
        int CalculateEnglishRatio(string src)
        {
            Regex ratioRegex = new Regex(@"[0-9a-zA-Z\.\,\s]");
            int ratio;
            if (ratioRegex.IsMatch(src))
            {
                ratio = ratioRegex.Matches(src).Count * 100 / src.Length;
            }
            else
            {
                ratio = 0;
            }

            return ratio;
        }

        /// <summary>
        /// The two forms are tried in order. If the 【ＦＴｘｔｙｎ】 marker is found, 【要約書】 is not looked
        /// at. When neither matches, Abstract keeps its empty initial value.
        /// </summary>
        private void ExtractAbstract(string src)
        {
            string result;

            string spExplainAbsTitle = @"要約書";
            var regex1 = new Regex(@"【ＦＴｘｔｙｎ】");
            var regex2 = new Regex($@"【{spExplainAbsTitle}】(\r|\n)(.|\r|\n)*");

            if (regex1.IsMatch(src))
            {
                int index1 = regex1.Match(src).Index;
                result = src.Substring(index1);

                // The end search starts at the first full-width colon, or at 0 if there is none.
                // The cut is made at the first 【 that is not directly followed by another 【.
                int regColonIndex = result.Contains("：") ? result.IndexOf("：") : 0;
                var regLine = new Regex(@"(?!【【)(【)");
                if (regLine.IsMatch(result, regColonIndex))
                {
                    result = result.Substring(0, regLine.Match(result, regColonIndex).Index);
                }

                Abstract = result;
                return;
            }

            if (regex2.IsMatch(src))
            {
                int index2 = regex2.Match(src).Index;
                result = src.Substring(index2);

                // The abstract ends at the next line with a 【 after the 【要約書】 heading itself.
                var regLine = new Regex(@"(?!【【)(【)(．)*(.)*(\r|\n)");
                if (regLine.IsMatch(result, 1))
                {
                    result = result.Substring(0, regLine.Match(result, 1).Index);
                }

                Abstract = result;
            }
        }

        /// <summary>
        /// Later matching paragraphs overwrite s, so the result is the text before 【】 in the last
        /// such paragraph. It is empty when no paragraph matches.
        /// </summary>
        string BuildName()
        {
            var p = new Regex(@"【" + nameHeading + @"】");
            string s = string.Empty;
            paragraphList.ForEach(q =>
            {
                if (p.IsMatch(q))
                {
                    s = p.Split(q)[0];
                }
            });
            return s;
        }

        /// <summary>
        /// Uses DescriptionEn's count and paragraphs for English text. An empty description returns
        /// an empty string for any num. Otherwise num must be in 0..count-1, or an
        /// ApplicationException is thrown.
        /// </summary>
        public string GetParagraph(int num)
        {
            int size = IsEnglish ? DescriptionEn.ParagraphCount: ParagraphCount;
          
            if (size == 0)
            {
                return string.Empty;
            }

            if (num >= size || num < 0)
            {
                throw new ApplicationException("段落番号が不正です。");
            }

            return IsEnglish ? DescriptionEn.GetParagraph(num) : paragraphList[num];
        }
        /// <summary>
        /// Three passes run in priority order: section headings, then the 実施例 and 第１ labels, then
        /// ［実施形態１］. A later pass runs only when no paragraph matched an earlier one. Returns 0 when
        /// nothing matches, the same result as a heading in paragraph 0.
        /// </summary>
        public int GetBeginEmbodimentParaNumber()
        {
            for (int i = 0; i < ParagraphCount; i++)
            {
                var data = paragraphList[i];
                if (data.Contains(embodimentHeading) || data.Contains("【発明を実施するための最良の形態】") || data.Contains("【発明の実施の形態】"))
                {
                    return i;
                }
            }

            for (int i = 0; i < ParagraphCount; i++)
            {
                var data = paragraphList[i];
                if (data.Contains("［実施例　１］") || data.Contains("【第１の実施形態】"))
                {
                    return i;
                }
            }

            for (int i = 0; i < ParagraphCount; i++)
            {
                var data = paragraphList[i];
                if (data.Contains("［実施形態１］"))
                {
                    return i;
                }
            }

            return 0;
        }
        /// <summary>
        /// 背景技術があるかを調べます
        /// </summary>
        /// <returns></returns>
        private bool HasBackgroundMarker()
        {
            var r = new Regex(@"【技術分野】");
            if (r.IsMatch(Text))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 背景技術の開始位置を調べます
        /// </summary>
        /// <returns></returns>
        private int FindBeginBackground()
        {
            var r = new Regex(@"【技術分野】");

            for (int i = 0; i < ParagraphCount; i++)
            {
                if (r.IsMatch(paragraphList[i]))
                {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// 背景技術の終了位置を調べます
        /// </summary>
        /// <returns></returns>
        private int FindEndBackground()
        {
            // headerTitleBackground is a public field used as a regex. The range ends, inclusive,
            // at the first paragraph from BeginBackground that contains it, or else at the last
            // index. With no paragraphs the result is -1.
            var r = new Regex(headerTitleBackground);

            for (int i = BeginBackground; i < ParagraphCount; i++)
            {
                if (r.IsMatch(paragraphList[i]))
                {
                    return i;
                }
            }

            return ParagraphCount - 1;
        }

        internal int FindEndEmbodiment()   // 発明を実施するための形態の場所
        {
            // English text takes DescriptionEn's last index.
            if (IsEnglish)
                return DescriptionEn.ParagraphCount - 1;

            if (ParagraphCount == 1)
                return 0;

            int begin_number = this.BeginEmbodiment;

            // FirstOrDefault gives 0 both when no paragraph has 【符号の説明】 and when the match is
            // paragraph 0. Both cases mean the last index below.
            int end_number = Enumerable.Range(begin_number, ParagraphCount - begin_number)
                .Where(x => IsEndMarkerParagraph(x))
                .FirstOrDefault();

            if (end_number == 0)
                return ParagraphCount - 1;
            // A found paragraph counts as part of the embodiment unless its text begins with "[0".
            // In that case the range ends one paragraph earlier.
            if (!paragraphList[end_number].StartsWith("[0"))
                return end_number;
            return end_number - 1;
        }

        /// <summary>
        /// Only the first paragraph with 【図面の簡単な説明】 is examined. Example: with 10 paragraphs and
        /// the heading in paragraph 8, paragraph 9 is returned if it contains ［図１］. Otherwise 9 + 1
        /// reaches the count, and 0 is returned.
        /// </summary>
        public int GetParagraphNumberOfFigExplanation()   // 図面の簡単な説明の場所
        {
            var topNumber = 0;

            for (int i = 0; i < ParagraphCount; i++)
            {
                int nextpara = 0;
                if (paragraphList[i].Contains(figureHeading))
                {
                    nextpara = i + 1 < ParagraphCount ? i + 1 : i;
                    if (GetParagraph(nextpara).Contains("［図１］"))
                    {
                        return nextpara;
                    }
                    else
                    {
                        if (nextpara + 1 >= ParagraphCount)
                            return topNumber;

                        return nextpara;

                    }
                }
            }
            return topNumber;
        }

        /// <summary>
        /// Returns the index after the heading paragraph, where the means text is taken to start.
        /// Returns 0 when the heading is absent.
        /// </summary>
        public int GetParagraphNumberOfMeans()   // 解決手段の場所
        {
            for (int i = 0; i < ParagraphCount; i++)
            {
                if (paragraphList[i].Contains(meansHeading))
                {
                    return i + 1;
                }
            }
            return 0;
        }

        // 段落を受け取り処理
        public Paragraph ParagraphAt(int i)
        {
            return new Paragraph(i, GetParagraph(i));
        }
        /// <summary>
        /// These creators read paragraphList directly and skip GetParagraph's range check and its
        /// English branch.
        /// </summary>
        Paragraph CreateTailParagraph(int i)
        {
            return new Paragraph(i, paragraphList[i]);
        }
        Paragraph CreateRangeParagraph(int i)
        {
            return new Paragraph(i, paragraphList[i]);
        }
        Paragraph CreateBodyParagraph(int i)
        {
            return new Paragraph(i, paragraphList[i]);
        }
        bool IsEndMarkerParagraph(int i)
        {
            return paragraphList[i].Contains("【符号の説明】");
        }


        #region Implements IDescription.
        public Language Language
        {
            get
            {
                if (!IsEnglish)
                    return Language.Japanease;

                return Language.English;
            }
        }

        #endregion
    }
}
