/*
 * Builds an English claim record: the constructor stores the number and text, then SetData runs
 * the element extractor with the three model paths and picks cited claim numbers out of the same
 * text with two regexes. The text is kept exactly as given, with no comment stripping.
 * ClaimSequences and _DependType are left unset here and are assigned from outside through their
 * setters.
 */
using EVNELOR.Action.Claim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data.Claims;

namespace EVNELOR.Data.Claims
{
    /// <summary>
    /// 請求項（英語版）
    /// </summary>
    public class ClaimItemEn : IClaimItem
    {
        private int _ClaimNumber;
        private List<int> _DependClaimNumbers;
        private ClaimSequences _claimSequences;
        private DependType _dependType;
        private bool _containsDependentTextWarning;
        private bool _containsDependentNumbersError;
        private string _claimName;
        private string _rawText;
        private List<string> _claimElements = new List<string>();
        /// <summary>
        /// Full extractor output with one entry per found element; ClaimElements is derived from it
        /// by projection and deduplication.
        /// </summary>
        private List<ClaimElement> _claimElementOrderList = new List<ClaimElement>();

        /// <summary>
        /// SetText has to run before SetData, because SetData reads Text for both element
        /// extraction and citation parsing; each instance builds its own extractor from the given
        /// paths.
        /// </summary>
        public ClaimItemEn(int claimNumber,string text, string sdModelPath, string posModelPath, string tagDictPath)
        {
            this.SetClaimNumber(claimNumber);
            this.SetText(text);
            this.SetData(sdModelPath, posModelPath, tagDictPath);
        }


        public int ClaimNumber
        {
            get
            {
                return this._ClaimNumber;
            }
        }
        private void SetClaimNumber(int value) { this._ClaimNumber = value; }

        public List<int> DependClaimNumbers
        {
            get
            {
                return this._DependClaimNumbers;
            }
        }
        private void SetDependClaimNumbers(List<int> value) { this._DependClaimNumbers = value; }

        public ClaimSequences ClaimSequences
        {
            get
            {
                return this._claimSequences;
            }
            set
            {
                this._claimSequences = value;
            }
        }

        public DependType _DependType
        {
            get
            {
                return this._dependType;
            }
            set
            {
                this._dependType = value;
            }
        }

        public bool ContainsDependentTextWarning
        {
            get
            {
                return this._containsDependentTextWarning;
            }
        }
        private void SetContainsDependentTextWarning(bool value) { this._containsDependentTextWarning = value; }

        public bool ContainsDependentNumbersError
        {
            get
            {
                return this._containsDependentNumbersError;
            }
            set
            {
                this._containsDependentNumbersError = value;
            }
        }

        public string Name
        {
            get
            {
                return this._claimName;
            }
        }
        private void SetName(string value) { this._claimName = value; }

        /// <summary>
        /// Returns the constructor input unchanged; no cleaning step exists in this class.
        /// </summary>
        public string Text
        {
            get
            {
                return this._rawText;
            }
        }
        private void SetText(string value) { this._rawText = value; }

        public List<string> ClaimElements
        {
            get
            {
                return this._claimElements;
            }
            set
            {
                this._claimElements = value;
            }
        }

        public List<ClaimElement> ClaimElementOrderList
        {
            get
            {
                return this._claimElementOrderList;
            }
            set
            {
                this._claimElementOrderList = value;
            }
        }

        /// <summary>
        /// Elements keep their order of first appearance, with duplicates removed; the name is
        /// always empty for English claims.
        /// </summary>
        private void SetData(string sdModelPath, string posModelPath, string tagDictPath)
        {
            this.ClaimElementOrderList = new PickupClaimElementsEn(sdModelPath,posModelPath,tagDictPath).Execute(this.Text);
            // For example, element entries A, B, A give the list [A, B].
            this.ClaimElements = this.ClaimElementOrderList.Select(i => i.Element).Distinct<string>().ToList<string>();

            // Cited numbers come only from the regex scan below; no format or cross-check alerts
            // are produced for English claims.
            this.SetDependClaimNumbers(this.PickupDependNumbers(this.Text));
            // The warning flag is fixed to false, since nothing here checks citation wording.
            this.SetContainsDependentTextWarning(false);
            this.SetName(string.Empty);
        }

        /// <summary>
        /// 従属クレームの番号を抽出する
        /// </summary>
        private List<int> PickupDependNumbers(string input)
        {
            // Every occurrence of this literal is removed before either pattern is tried, so both
            // regexes work on the reduced text.
            string input1 = input.Replace("placeholder-claim", string.Empty);

            // A range such as "claims 2-4" expands to [2,3,4]; when the end is below the start,
            // Enumerable.Range gets a negative count and throws.
            Regex regex2 = new Regex(@"claims\s+(?<startNum1>([1-9][0-9]?[0-9]?))\s*-\s*(?<endNum1>([1-9][0-9]?[0-9]?))", RegexOptions.IgnoreCase);
            // Singular form only: the word must be followed directly by whitespace, then one to
            // three digits with no leading zero.
            Regex regex3 = new Regex(@"claim\s+(?<capsule>([1-9][0-9]?[0-9]?))", RegexOptions.IgnoreCase);

            // The range form is checked first, and only its first match is used.
            if (regex2.IsMatch(input1))
            {
                // When a range is present, any singular citations elsewhere in the text are not
                // added.
                Match match = regex2.Match(input1);
                int start = int.Parse(match.Groups["startNum1"].Value);
                int end = int.Parse(match.Groups["endNum1"].Value);
                return Enumerable.Range(start, end - start + 1).ToList<int>();
            }
            if (regex3.IsMatch(input1))
                return regex3.Matches(input1).Cast<Match>().Select(m => int.Parse(m.Groups["capsule"].Value)).Distinct().ToList<int>();
            // An empty list is returned when neither form occurs.
            return new List<int>();
        }
    }
}
