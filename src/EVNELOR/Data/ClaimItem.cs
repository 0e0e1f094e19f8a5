/*
 * Parses one claim's text into a ClaimItem. The constructor cleans the raw input, extracts the
 * claim's name, builds a second text with that name removed, and reads the claim numbers it cites.
 * The cited numbers then go through a chain of checks. If either of the first two checks
 * (cross-check, then format) returns an alert, the cited list is emptied, flags are set and
 * construction ends, so the later checks and element extraction never run. Otherwise non-fatal
 * alerts collect in AlertInfos and claim elements are gathered from two extractors. Dependency
 * type and claim sequences are never computed here; they arrive later through their setters.
 */
using EVNELOR.Action.Claim;
using EVNELOR.Data.Claims;
using EVNELOR.Data.Result;
using EVNELOR.Extensions;
using GALNOTO.EVNELOR.Model.Action.Claim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Data
{
    public class ClaimItem : IClaimItem
    {
        private int _ClaimNumber;
        /// <summary>
        /// Cited claim numbers, read from the raw input; replaced by an empty list when the
        /// cross-check or the format check raises an alert.
        /// </summary>
        private List<int> _DependClaimNumbers;
        private DependType _dependType;
        private InheritanceDependType _inheritanceDependType;
        private bool _containsDependentTextWarning;
        private bool _containsDependentTextPrasingError;
        private bool _containsDependentNumbersError;
        /// <summary>
        /// Set only together with the cross-check or format-check alert, never by the later checks.
        /// </summary>
        private bool _violateLaw36;
        /// <summary>
        /// Never set in this class; it changes only through the ContainsCategoryError setter.
        /// </summary>
        private bool _containsCategoryError;
        private bool _containsNameError;
        private ClaimSequences _claimSequences;
        private string _claimName;
        private string _rawText;
        private string _claimText;
        private string _claimTextForZenkiCheck;
        private List<AlertInfo> _alertInfos = new List<AlertInfo>();
        private List<string> _claimElements = new List<string>();
        /// <summary>
        /// Results of the classic extractor and of PickupClaimElements, kept apart from their union
        /// in _claimElements.
        /// </summary>
        private List<string> _claimElements1 = new List<string>();
        private List<string> _claimElements2 = new List<string>();

        /// <summary>
        /// The two flags choose which comment forms MakeClearText strips. RawText keeps the input
        /// unchanged, and the dependency parsing and format checks below read the raw input rather
        /// than the cleaned text.
        /// </summary>
        public ClaimItem(int number, string input, bool regardDoubleSlashAsComment = false, bool regardBracketAsComment = false)
        {
            this._ClaimNumber = number;
            this._rawText = input;
            this._claimText = this.MakeClearText(input.Trim(), regardDoubleSlashAsComment, regardBracketAsComment);
            // Must run before MakeClearTextForZenkiCheck, which builds its pattern from Name.
            this._claimName = ExtractName(this.Text);
            this._claimTextForZenkiCheck = MakeClearTextForZenkiCheck(_claimText);
            // Two separate extractors read the cited numbers, and the cross-check compares their
            // lists, returning an alert when they disagree.
            this._DependClaimNumbers = PickupDependNumbers.Execute(input);
            List<int> crossCheckNumbers = PickupDependNumbers2.Execute(input);
            AlertInfo crossCheckAlert = PickupDependNumbersCrossCheck.Execute(DependClaimNumbers, crossCheckNumbers);
            if (crossCheckAlert != null)
            {
                // After this branch the claim has no cited numbers, and the preamble and element
                // steps are skipped, so ClaimElements stays empty.
                this._DependClaimNumbers = new List<int>();
                this._containsDependentTextWarning = true;
                this._containsDependentTextPrasingError = true;
                this._violateLaw36 = true;
                this.AlertInfos.Add(crossCheckAlert);
            }
            else
            {
                AlertInfo formatAlert = new CheckDependencyFormat().Execute(input);
                if (formatAlert != null)
                {
                    this.AlertInfos.Add(formatAlert);
                    this._DependClaimNumbers = new List<int>();
                    this._containsDependentNumbersError = true;
                    this._containsDependentTextWarning = true;
                    this._violateLaw36 = true;
                }
                else
                {
                    // The lite format check runs only when numbers were found; its alert is a
                    // warning and leaves the cited list in place.
                    if (DependClaimNumbers.Any())
                    {
                        AlertInfo formatLiteAlert = new CheckDependencyFormatLite().Execute(input);
                        if (formatLiteAlert != null)
                        {
                            this._containsDependentTextWarning = true;
                            this.AlertInfos.Add(formatLiteAlert);
                        }
                    }
                    // An alert here sets the numbers error but keeps the cited list, so later
                    // steps still see it.
                    AlertInfo numberAlert = new EVNELOR.Action.Claim.CheckDependencyNumber().Execute(input, this.ClaimNumber, DependClaimNumbers);
                    if (numberAlert != null)
                    {
                        this._containsDependentNumbersError = true;
                        this.AlertInfos.Add(numberAlert);
                    }
                    // Name is an empty string here whenever ExtractName matched none of its
                    // patterns.
                    AlertInfo preambleAlert = new CheckPreamble().Execute(this.Text, this.Name);
                    if (preambleAlert != null)
                    {
                        this._containsNameError = true;
                        this.AlertInfos.Add(preambleAlert);
                    }


                    string txt = this.TextForZenkiCheck;

                    List<string> classicElements = PickupClaimElementsClassic.Execute(txt);
                    List<string> elements = new List<string>();
                    // A failure in this extractor is swallowed and leaves elements empty, so
                    // ClaimElements then holds only the classic result.
                    try
                    {
                        elements = new PickupClaimElements(txt).Execute();
                    }
                    catch (Exception)
                    {
                    }
                    // Union keeps the classic order first, then appends only those items of the
                    // second list not already present. For example, classic [A, B] and new [B, C]
                    // give [A, B, C].
                    this._claimElements = classicElements.Union<string>(elements).ToList<string>();
                    this._claimElements1 = classicElements;
                    this._claimElements2 = elements;
                    return;
                }
            }
        }

        public int ClaimNumber
        {
            get
            {
                return this._ClaimNumber;
            }
        }

        public List<int> DependClaimNumbers
        {
            get
            {
                return this._DependClaimNumbers;
            }
        }

        /// <summary>
        /// The constructor never assigns this; the type depends on other claims, so it is set from
        /// outside after construction.
        /// </summary>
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

        public InheritanceDependType _InheritanceDependType
        {
            get
            {
                return this._inheritanceDependType;
            }
            set
            {
                this._inheritanceDependType = value;
            }
        }

        public bool ContainsDependentTextWarning
        {
            get
            {
                return this._containsDependentTextWarning;
            }
        }

        public bool ContainsDependentTextPrasingError
        {
            get
            {
                return this._containsDependentTextPrasingError;
            }
        }

        /// <summary>
        /// Unlike the other dependency flags it has a setter, so outside code can replace the value
        /// the constructor computed.
        /// </summary>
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

        public bool ViolateLaw36
        {
            get
            {
                return this._violateLaw36;
            }
        }

        public bool ContainsCategoryError
        {
            get
            {
                return this._containsCategoryError;
            }
            set
            {
                this._containsCategoryError = value;
            }
        }

        public bool ContainsNameError
        {
            get
            {
                return this._containsNameError;
            }
            set
            {
                this._containsNameError = value;
            }
        }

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

        public string Name
        {
            get
            {
                return this._claimName;
            }
        }

        public string RawText
        {
            get
            {
                return this._rawText;
            }
        }

        public string Text
        {
            get
            {
                return this._claimText;
            }
        }

        public string TextForZenkiCheck
        {
            get
            {
                return this._claimTextForZenkiCheck;
            }
        }

        /// <summary>
        /// Built on every read from ClaimNumber and the cleaned Text, so comments removed by
        /// MakeClearText do not appear.
        /// </summary>
        public string TextWithHeader
        {
            get
            {
                return "【請求項" + this.ClaimNumber.ToZenkaku() + "】" + this.Text;
            }
        }

        public List<AlertInfo> AlertInfos
        {
            get
            {
                return this._alertInfos;
            }
            set
            {
                this._alertInfos = value;
            }
        }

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

        public List<string> ClaimElements1
        {
            get
            {
                return this._claimElements1;
            }
            set
            {
                this._claimElements1 = value;
            }
        }

        public List<string> ClaimElements2
        {
            get
            {
                return this._claimElements2;
            }
            set
            {
                this._claimElements2 = value;
            }
        }

        /// <summary>
        /// Removes every occurrence of Name plus one directly following particle if present; longer
        /// alternatives come first, so とよばれる is removed whole instead of only its leading と.
        /// </summary>
        private string MakeClearTextForZenkiCheck(string input)
        {
            Regex regex = new Regex(Regex.Escape(this.Name) + "(とよばれる|とよぶ|とも|と)?");
            return regex.Replace(input, "");
        }

        /// <summary>
        /// Each removal is opt-in; with both flags false the trimmed input comes back unchanged.
        /// </summary>
        private string MakeClearText(string input, bool regardDoubleSlashAsComment, bool regardBracketAsComment)
        {
            string input1 = input;
            string pattern1 = "／／.*";
            if (regardDoubleSlashAsComment)
            {
                // Removes a full-width double slash and the rest of its line, together with any
                // whitespace before it, which can include preceding line breaks.
                Regex regex = new Regex("\\s*" + pattern1);
                input1 = regex.Replace(input1, string.Empty);
            }
            if (regardBracketAsComment)
            {
                // Removes each full-width parenthesised span; a span ends at the first closing
                // full-width parenthesis after its opening one.
                Regex regex1 = new Regex("(^|\\s)*（[^）]*）");
                input1 = regex1.Replace(input1, string.Empty);
                // Strips trailing whitespace, including the ideographic space; the double-slash
                // branch has no such step.
                Regex regex2 = new Regex("[ 　\\s]*$");
                input1 = regex2.Replace(input1, string.Empty);
            }
            return input1;
        }

        /// <summary>
        /// Tries the patterns in list order and uses only the first that matches anywhere in the
        /// text. All matches of that pattern are deleted and the remainder is the name, or an empty
        /// string when no pattern matches.
        /// </summary>
        private string ExtractName(string input)
        {
            List<string> source;
            // Every pattern needs a full-width period, ideographic full stop or ASCII period
            // followed by ConstRegex.searchException, and each runs on to the end of the line with
            // .+ or .*.
            string str1 = "(．|。|\\.)" + ConstRegex.searchException + "(及び|又は|並びに|および)";
            string pattern1 = "(．|。|\\.)" + ConstRegex.searchException + "(This|This,|The|The,)";
            string str5 = "(%s)";
            source = new List<string>();
            source.Add("(" + str5 + ")*" + pattern1 + "(:|：)" + ConstRegex.searchException + ".*");
            source.Add("^(" + pattern1 + ")*(" + pattern1 + ")*" + str1 + ".+");
            source.Add("(" + str5 + ")*" + pattern1 + ".+");
            source.Add(pattern1 + ".+");
            source.Add("(．|。|\\.)" + ConstRegex.searchException + ".*");
            string result = source.Select<string, Regex>(r => new Regex(r)).ToList<Regex>().Where<Regex>(r => r.IsMatch(input)).Select<Regex, string>(r => r.Replace(input, string.Empty)).FirstOrDefault<string>();
            // Keeps only the segment after the first full-width colon, dropping anything after a
            // second one: X：Y：Z gives Y.
            if (result != null && result.Contains("："))
            {
                result = result.Split(new string[] { "：" }, StringSplitOptions.None)[1];
            }
            return result ?? "";
        }
    }
}
