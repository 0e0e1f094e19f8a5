using System;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data.Result;

namespace EVNELOR.Data
{
    /// <summary>
    /// 特許請求範囲クラス
    /// </summary>
    public class ClaimCollection
    {
        /// <summary>
        /// 各特許請求項
        /// </summary>
        private ClaimItem[] _Claims;
        /// <summary>
        /// 特許請求の範囲文字列
        /// </summary>
        private string _AllClaims;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClaimCollection(string input)
        {
            // Order matters: the claims text is cut first, then split, and dependency types are
            // assigned only after every item exists.
            SetAllClaims(CutFromClaims(input));
            SplitClaims(AllClaims);
            // A single error anywhere stops detection for all claims; error items are marked Error
            // and the rest NoJudge.
            if(Claims.Any(n=>n.ContainsDependentNumbersError || n.ContainsDependentTextPrasingError))
            {
                foreach (var item in Claims)
                {
                    if(item.ContainsDependentNumbersError || item.ContainsDependentTextPrasingError)
                    {
                        item._DependType = EVNELOR.Data.Claims.DependType.Error;
                    }
                    else
                    {
                        item._DependType = EVNELOR.Data.Claims.DependType.NoJudge;
                    }
                }
            }
            else
            {
                // Detection runs only when no claim reports an error.
                EVNELOR.Action.Claim.DependentTypeDetector.Execute(this);
            }
        }

        /// <summary>
        /// 各特許請求項
        /// </summary>
        public ClaimItem[] Claims
        {
            get
            {
                return _Claims;
            }
            set
            {
                _Claims = value;
            }
        }

        /// <summary>
                 /// 特許請求の範囲文字列
                 /// </summary>
        public string AllClaims
        {
            get
            {
                return _AllClaims;
            }
        }
        /// <summary>
        /// パース後の特許請求の範囲文字列
        /// </summary>
        /// <param name="value">パース後特許請求の範囲文字列</param>
        private void SetAllClaims(string value)
        {
            _AllClaims = value;
        }

        /// <summary>
        /// 「//」以降をコメントアウトとして扱う場合true
        /// </summary>
        private static bool _RegardDoubleSlashAsComment = false;
        /// <summary>
        /// 「//」以降をコメントアウトとして扱う場合true
        /// </summary>
        public static bool RegardDoubleSlashAsComment
        {
            get { return _RegardDoubleSlashAsComment; }
            set { _RegardDoubleSlashAsComment = value; }
        }

        /// <summary>
        /// 「(」以降をコメントアウトとして扱う場合true
        /// </summary>
        private static bool _RegardBracketAsComment = false;
        /// <summary>
        /// 「(」以降をコメントアウトとして扱う場合true
        /// </summary>
        public static bool RegardBracketAsComment
        {
            get { return _RegardBracketAsComment; }
            set { _RegardBracketAsComment = value; }
        }

        /// <summary>
        /// 特許請求の範囲以降を取り出す
        /// </summary>
        private string CutFromClaims(string input)
        {
            string result;
            Regex regex = new Regex(@"【特許請求の範囲】");
            string endStrings = @"(\(|図|<発明の詳細な説明>|【発明の詳細な説明】)+";

            // Input without the claims heading gives an empty string, which then splits into zero
            // claims.
            if (!regex.IsMatch(input))
            {
                return string.Empty;
            }
            int MatchIndexNumber = regex.Match(input).Index;
            result = input.Substring(MatchIndexNumber);

            Regex endStringRegex = new Regex(endStrings);
            Match endStringMatch = endStringRegex.Match(result);

            // The claims text is cut at the description heading, or at the first "(" or "図"
            // after the heading.
            string endString = endStringMatch.Value;
            if (endString == string.Empty)
            {
                return result;
            }

            // IndexOf searches for the first occurrence of the matched text, which is the same
            // position as the match.
            int index = result.IndexOf(endString);

            return result.Substring(0, index);
        }

        /// <summary>
        /// 請求項毎にリスト化する
        /// </summary>
        private void SplitClaims(string aclaim)
        {
            Regex ClaimRegex = new Regex(@"(【請求項\d+】)");
            string[] claim_parsed = ClaimRegex.Split(aclaim);
            // Split keeps the captured header, so the parts are: the text before the first header,
            // then header and claim text in turn. For example, 3 headers give 7 parts, 7/2 = 3.
            int iLength = claim_parsed.Length / 2;
            ClaimItem[] _Claims = new ClaimItem[iLength];
            for (int i = 0; i < iLength; i++)
            {
                // Part 2i+1 is the header of claim i and part 2i+2 its text.
                string claim2 = DeleteHeadedCRLF(claim_parsed[2 * i + 2]);
                // Claims are numbered by position from 1, not by the number in their header.
                _Claims[i] = new ClaimItem(i + 1, claim2, RegardDoubleSlashAsComment, RegardBracketAsComment);
            }
            Claims = _Claims;
        }

        /// <summary>
        /// タグ等を削除し，空白をまとめる
        /// </summary>
        private string DeleteHeadedCRLF(string input)
        {
            Regex regex1 = new Regex(@"&lt;.*?&gt;");
            // The alternation is tried left to right, so the longest form is removed first and a
            // bare "amp" is removed anywhere in the text.
            Regex regex2 = new Regex(@"&amp;|&amp|amp;|amp");
            Regex regex3 = new Regex(@"\s+");
            string str = input;
            str = regex1.Replace(str, string.Empty);
            str = regex2.Replace(str, string.Empty);
            str = regex3.Replace(str, " ");
            return (str);
        }

        /// <summary> 
        /// 特許請求項番号に該当するClaimItemを取得する
        /// </summary>
        public ClaimItem GetClaimItem(int claimNumber)
        {
            // Returns null when no claim has that number.
            return (Claims.FirstOrDefault(n => n.ClaimNumber == claimNumber));
        }
    }
}
