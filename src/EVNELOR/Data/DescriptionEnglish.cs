/*
 * Parses the text of an English document into a claims, an abstract and a description section, a
 * list of paragraphs and a claim collection. The constructor runs the steps in a fixed order. The
 * source text is stored first because every later step reads Text. The section headings and bodies
 * are cut out next, then the text is split into paragraphs at paragraph markers, and the claim
 * collection is built last from the claims body. Apart from FileName, all state is set in the
 * constructor and read through properties without public setters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using EVNELOR.Extensions;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Claims;
using System.Text.RegularExpressions;
namespace EVNELOR.Data
{
    public partial class DescriptionEnglish : IDescription
    {
        private string sourceText;
        private List<string> paragraphs = new List<string>();
        private string descriptionName;
        private string abstractHeading = string.Empty;
        private string abstractBody = string.Empty;
        private string descriptionHeading = string.Empty;
        private string descriptionBody = string.Empty;
        private string claimsHeading = string.Empty;
        private string claimsBody = string.Empty;
        private bool hasClaims;
        private ClaimCollectionEn<IClaimItem> claimItems;
        private bool nonParagraphFlag;
        public DescriptionEnglish(string text, string sdModelPath, string posModelPath, string tagDictPath)
        {
            this.SetSourceText(text);
            // True when the ConstTextEn.Patent pattern matches nowhere in the text; it only sets
            // IsNonParagraphNumber and does not change how paragraphs are parsed below.
            this.SetNonParagraphFlag(!new Regex(ConstTextEn.Patent).IsMatch(text));
            this.InitializeSectionHeadings();
            this.ParseParagraphs();
            // Must run after InitializeSectionHeadings, because the collection is built from the
            // Claims body, which is empty until then.
            this.InitializeClaimItems(sdModelPath, posModelPath, tagDictPath);
        }
        public string Text { get => this.sourceText; }
        private void SetSourceText(string i)
        {
            this.sourceText = i;
        }
        public List<string> Body { get => this.paragraphs; }
        private void SetParagraphs(List<string> i)
        {
            this.paragraphs = i;
        }
        public string Name { get => this.descriptionName; }
        private void SetDescriptionName(string i)
        {
            this.descriptionName = i;
        }
        public string AbstractTitle { get => this.abstractHeading; }
        private void SetAbstractHeading(string i)
        {
            this.abstractHeading = i;
        }
        public string Abstract { get => this.abstractBody; }
        private void SetAbstractBody(string i)
        {
            this.abstractBody = i;
        }
        public string DescriptionTitle { get => this.descriptionHeading; }
        private void SetDescriptionHeading(string i)
        {
            this.descriptionHeading = i;
        }
        public string Description { get => this.descriptionBody; }
        private void SetDescriptionBody(string i)
        {
            this.descriptionBody = i;
        }
        public string ClaimsTitle { get => this.claimsHeading; }
        private void SetClaimsHeading(string i)
        {
            this.claimsHeading = i;
        }
        public string Claims { get => this.claimsBody; }
        private void SetClaimsBody(string i)
        {
            this.claimsBody = i;
        }
        public bool ContainsClaims { get => this.hasClaims; }
        private void SetHasClaims(bool i)
        {
            this.hasClaims = i;
        }
        public ClaimCollectionEn<IClaimItem> ClaimCollection { get => this.claimItems; }
        private void SetClaimItems(ClaimCollectionEn<IClaimItem> i)
        {
            this.claimItems = i;
        }
        public bool IsNonParagraphNumber { get => this.nonParagraphFlag; }
        private void SetNonParagraphFlag(bool i)
        {
            this.nonParagraphFlag = i;
        }
        public int ParagraphCount => this.Body.Count();
        private void InitializeSectionHeadings()
        {
            // The code uses index 0 as the claims heading, 1 as the abstract and 2 as the
            // description, and ExtractSectionText needs at least three patterns. A heading that is
            // not found leaves both its title and its body empty.
            var subTitleRegexes = ConstTextEn.SubTitlesRegex.Select(e => new Regex(e)).ToArray();
            this.SetClaimsHeading(this.ExtractFirstMatch(subTitleRegexes[0]));
            this.SetClaimsBody(this.ClaimsTitle == string.Empty ? string.Empty : this.ExtractSectionText(subTitleRegexes, 0, this.ClaimsTitle));
            this.SetAbstractHeading(this.ExtractFirstMatch(subTitleRegexes[1]));
            this.SetAbstractBody(this.AbstractTitle == string.Empty ? string.Empty : this.ExtractSectionText(subTitleRegexes, 1, this.AbstractTitle));
            this.SetDescriptionHeading(this.ExtractFirstMatch(subTitleRegexes[2]));
            this.SetDescriptionBody(this.DescriptionTitle == string.Empty ? string.Empty : this.ExtractSectionText(subTitleRegexes, 2, this.DescriptionTitle));
        }
        // クレーム部分やアブストラクト部分をバラして取り出す
        private string ExtractSectionText(Regex[] regexes, int targetIndex, string title)
        {
            // Splitting on the escaped title plus the padding pattern into at most two pieces
            // leaves, in piece 1, all text after the first such title line; case is ignored, and
            // Multiline makes any ^ or $ in the padding pattern apply per line.
            var regex = new Regex(Regex.Escape(title) + ConstTextEn.PadCharsForTitleLine, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            var text = regex.Split(this.Text, 2)[1];
            var otherIndex = Enumerable.Range(0, regexes.Length).ToList();
            otherIndex.Remove(targetIndex);
            var index1 = otherIndex[0];
            var index2 = otherIndex[1];
            // The section is cut by the other two heading patterns, tried in index order: for the
            // abstract (1) the claims pattern (0) is tried first, and the description pattern (2)
            // only if claims matches nowhere after the title; with neither, the section runs to
            // the end of the text. So when both follow, the cut is at the claims heading even if
            // the description heading comes sooner.
            var temp = regexes[index1].IsMatch(text)
                ? regexes[index1].Split(text, 2)[0]
                : regexes[index2].IsMatch(text)
                ? regexes[index2].Split(text, 2)[0]
                : text;
            return temp.Trim();
        }
        private string ExtractFirstMatch(Regex subTitleRegex)
        {
            // Returns the first match, trimmed, or an empty string when the pattern does not
            // occur; the callers treat empty as heading absent.
            return subTitleRegex.IsMatch(this.Text) == false
                ? string.Empty
                : subTitleRegex.Match(this.Text).Value.Trim();
        }
        private void InitializeClaimItems(string sdModelPath, string posModelPath, string tagDictPath)
        {
            this.SetClaimItems(new ClaimCollectionEn<IClaimItem>(this.Claims, sdModelPath, posModelPath, tagDictPath));
            // ContainsClaims is true only when the collection holds at least one item parsed from
            // the claims body.
            this.SetHasClaims(this.ClaimCollection.Any());
        }
        private void ParseParagraphs()
        {
            this.SetParagraphs(new List<string>());
            var text = this.Text;
            // Normalizing runs first, and it leaves the text alone when any paragraph marker is
            // already present.
            text = NormalizeParagraphNumbers(text);
            text = InsertParagraphBreaks(text);
            // Splitting drops empty lines, so blank lines in the source and those added around
            // markers never reach the paragraphs.
            var array = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var Builder = new StringBuilder();
            var Splitter = new Regex(ConstTextEn.ParagraphMarker);
            bool IsFirst = true;
            // Lines are gathered until a line matching the marker; then the gathered block becomes
            // one paragraph and the marker line opens the next block. With lines T, M1, A, M2, B
            // (M1 and M2 matching), Body becomes T, then M1 and A with a newline in front, and
            // last M2 and B from the final flush without one; each line keeps the newline
            // AppendLine adds.
            array.ForEach(strLine =>
            {
                if (Splitter.IsMatch(strLine))
                {
                    // An empty block, as when the text starts with a marker, adds nothing, but
                    // IsFirst still turns false, so the next block gets the leading newline.
                    if (Builder.ToString() != string.Empty)
                    {
                        if (IsFirst == true)
                        {
                            this.Body.Add(Builder.ToString());
                        }
                        else
                        {
                            this.Body.Add(Environment.NewLine + Builder.ToString());
                        }
                    }
                    Builder = new StringBuilder();
                    IsFirst = false;
                }

                Builder.AppendLine(strLine);
            });
            if (Builder.ToString() != string.Empty)
            {
                this.Body.Add(Builder.ToString());
            }
        }
        private string InsertParagraphBreaks(string text)
        {
            var marker = new Regex(ConstTextEn.ParagraphMarker);
            // Puts each marker's replacement on a line of its own, so the line split in
            // ParseParagraphs sees it as a separate line.
            return marker.Replace(text, Environment.NewLine + ConstTextEn.ParagraphMarkerReplacement + Environment.NewLine);
        }
        private string NormalizeParagraphNumbers(string text)
        {
            var dparaMarker = new Regex(ConstTextEn.ParagraphMarker);
            if (dparaMarker.IsMatch(text) == true)
            {
                return text;
            }
            var tgtRegex = new Regex(ConstTextEn.ChangeFromDigitalToDotRegex);
            if (tgtRegex.IsMatch(text) == false)
            {
                return text;
            }
            var matches = tgtRegex.Matches(text);
            var temp = text;
            foreach (Match match in matches)
            {
                // The captured number is converted through the ToInt and ToParagraphFormat
                // extensions.
                var replace = match.Groups[ConstTextEn.StringNum].Value.ToInt().ToParagraphFormat();
                // string.Replace swaps every occurrence of the matched text, so a repeated match
                // is already gone by its own turn and changes nothing more.
                temp = temp.Replace(match.Value, replace);
            }
            return temp;
        }
        public string GetParagraph(int num)
        {
            // Valid numbers run from 0 to Body.Count - 1; anything else throws
            // ApplicationException.
            if (num >= this.Body.Count || num < 0)
            {
                throw new ApplicationException("無効な段落番号を使用");
            }
            return this.Body[num];
        }
        public Language Language => Language.English;
        /// <summary>
        /// The paragraph's text for sentence work (the same as GetParagraph).
        /// </summary>
        public string GetSentence(int num) => this.GetParagraph(num);
        /// <summary>
        /// The name of the file the text came from; empty when it was not read from a file.
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// The text with markup tags (&lt;...&gt;) removed.
        /// </summary>
        public string TextNoTag => Regex.Replace(this.Text, @"<[^<>]*>", string.Empty);
        /// <summary>
        /// Yields two empty strings before the paragraphs: Range(-2, Count + 2) runs from -2 to
        /// Count - 1, so three paragraphs give five items, and item i + 2 is Body[i].
        /// </summary>
        public IEnumerable<string> Paragraph
        => Enumerable
        .Range(-2, this.Body.Count + 2)
        .Select(num => num == -2 || num == -1 ? string.Empty : this.GetParagraph(num));
    }
}
