/*
 * Runs the Japanese claim check over a description's ClaimCollection. It first checks every
 * claim's name against the description's name, and if any claim fails it stops with an empty
 * result, leaving the alerts on the claims. Otherwise it adds category alerts and fills the static
 * CheckZenki2Cache with the key elements of all claims plus the user-registered ones. It then
 * reorders the claims and runs CheckZenki2 on every claim chain the reordering produces. The cache
 * must be filled before GetUniquelyElements runs and before any chain is checked, because both
 * read it. Only chains whose result reports an error are returned.
 */
using System;
using EVNELOR.Data;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using EVNELOR.Data.Result;
using EVNELOR.Data.Claims;

namespace EVNELOR.Action.Claim
{
    public class ClaimCheck
    {
        private readonly Description description;

        /// <summary>
        /// Taken from the description at the start of each ExecuteAsync call; its Claims list is
        /// replaced by the reordered one before GetHigherZengiCheckResult reads it by index.
        /// </summary>
        private  ClaimCollection ClaimStruct;

        public ClaimCheck(Description descrip)
        {
            this.description = descrip;
        }

        public List<CheckResultItem> ExecuteAsync(List<string> userRegisteredElements, bool isDebug = false)
        {
            ClaimStruct = description.ClaimStruct;

            //発明の名称チェック・リネーム
            var check = new CheckInventionName(isDebug ? "" : this.description.Name);
            // With isDebug set, an empty name is passed instead of the description's name. Every
            // claim is still checked, so each failing claim gets its own alert and flag.
            foreach (var singleClaim in ClaimStruct.Claims)
            {
                var result = check.Execute(singleClaim.Name);
                if (result != null)
                {
                    singleClaim.AlertInfos.Add(result);
                    singleClaim.ContainsNameError = true;
                }
            }

            // A single name error ends the run: the caller gets an empty list and finds the alerts
            // on the claims themselves, and the cache is left untouched.
            if (ClaimStruct.Claims.Any(x => x.ContainsNameError))
            {
                return new List<CheckResultItem>();
            }

            //請求項カテゴリーチェック
            var categoryCheck = new ClaimCategoryCheck();
            foreach (var singleClaim in ClaimStruct.Claims)
            {
                var result = categoryCheck.Execute(singleClaim, ClaimStruct);
                if (result != null)
                {
                    singleClaim.AlertInfos.Add(result);
                }
            }

            //前記の検索前処理
            var joinedClaims = string.Join("■", ClaimStruct.Claims.Select(x => x.TextForZenkiCheck));
            // The cache is reached through the type rather than an instance, so it is cleared
            // before this run's element sets are assigned to it.
            CheckZenki2Cache.Clear();

            //対象の請求項全体でキーとなる要素
            CheckZenki2Cache.Elements = ClaimStruct.Claims.SelectMany(x => x.ClaimElements).Concat(userRegisteredElements).Distinct().ToList();

            //対象の請求項全体でキーとなる、親と子が意味的に重複する可能性のある要素
            CheckZenki2Cache.ElementsUncertainly = ClaimStruct.Claims.SelectMany(x => x.ClaimElements).Distinct().Where(x => CheckZenki2Cache.Elements.All(y => !x.Contains(y))).Where(x => !x.Contains(ConstRegex.searchException)).ToList();

            //対象の請求項全体でキーとなる要素かつ、特異表現（親と子の関係性がない）で組成されるユニークな要素
            var uniquelyElements = GetUniquelyElements(joinedClaims);

            //処理の展開最適化をするため、特に前記オプションにおいて利用する要素集合を作成
            CheckZenki2Cache.AllElements = CheckZenki2Cache.Elements.Concat(CheckZenki2Cache.ElementsUncertainly).Concat(uniquelyElements).ToList();

            //特許請求の範囲を並び変える

            var generator = new ClaimSeqenceGenerator(ClaimStruct.Claims);
            // ClaimSequences are read only after this reorder, and GetHigherZengiCheckResult
            // expects claim n at index n-1 of the reordered list.
            ClaimStruct.Claims = generator.Execute();

            //親請求項番号が存在する場合は、対象要素を作成し、前記の記載チェックを行う
            return ClaimStruct.Claims.SelectMany(x => x.ClaimSequences).Select(y => this.GetHigherZengiCheckResult(y)).Where(z=>z.containsError).ToList();
        }

        /// <summary>
        /// Strips known text from the joined claims and collects what is left. Each excluded word
        /// is removed first by plain replacement, then every match of leadingPattern + element +
        /// trailingPattern for each cached element. Only then is the combined pattern run on the
        /// remaining text. The distinct values of its "target" group are returned in order of first
        /// match, and no match gives an empty list. It reads CheckZenki2Cache.Elements and
        /// ElementsUncertainly, so those must already be set.
        /// </summary>
        private List<string> GetUniquelyElements(string joinedClaims)
        {
            var leadingPattern = StringLookup.my(-101037904);
            var trailingPattern = StringLookup.my(-101037991);
            var combinedPattern = StringLookup.my(-101036576) + ConstRegex.searchException + StringLookup.my(-101037980);

            // Each element is inserted into the pattern escaped, so regex metacharacters in an
            // element match literally.
            var elementRegexes = CheckZenki2Cache.Elements
                .Concat(CheckZenki2Cache.ElementsUncertainly)
                .Select(x => new Regex(leadingPattern + Regex.Escape(x) + trailingPattern));

            var excludedWords = new List<string>()
            {
                StringLookup.my(-101036586),
                StringLookup.my(-101036579),
                StringLookup.my(-101037972),
                StringLookup.my(-101038055),
                StringLookup.my(-101037165),
                StringLookup.my(-101038076)
            };

            excludedWords.ToList().ForEach(x => joinedClaims = joinedClaims.Replace(x, string.Empty));
            elementRegexes.ToList().ForEach(x => joinedClaims = x.Replace(joinedClaims, string.Empty));

            var rx = new Regex(combinedPattern + StringLookup.my(-101038029)); //共通文言 利用するときにその都度アロケーション
            if (rx.IsMatch(joinedClaims))
            {
                return rx
                    .Matches(joinedClaims)
                    .Cast<Match>()
                    .Select(x => x.Groups["target"].ToString())
                    .Distinct()
                    .ToList();
            }

            return new List<string>();
        }

        /// <summary>
        /// Sums, over every search string, the non-overlapping occurrences in target, scanning left
        /// to right and resuming just after each hit. For example, CountOf("abab", "ab", "b") finds
        /// "ab" at 0 and 2 and "b" at 1 and 3, giving 4; with no search strings the result is 0.
        /// </summary>
        public static int CountOf(string target, params string[] strArray)
        {
            int ret = 0;
            foreach (var s in strArray)
            {
                var start = target.IndexOf(s, 0);
                while (start != -1)
                {
                    ret++;
                    start = target.IndexOf(s, start + s.Length);
                }
            }
            return ret;
        }

        /// <summary>
        /// The header is comma-separated claim numbers, such as "1,3,5": claims 1 and 3 are the
        /// ancestors and 5 is the claim checked. A non-numeric part throws, and a number outside
        /// 1..Count throws on the index.
        /// </summary>
        private CheckResultItem GetHigherZengiCheckResult(string header)
        {
            var clNumbers = header.Split(',').Select(x => int.Parse(x)).ToArray();
            var higherClaims = new List<ClaimItem>();

            // Every number but the last names an ancestor, so a one-number header such as "5"
            // leaves higherClaims empty and claim 5 is checked alone.
            for (int j = 0; j < clNumbers.Length - 1; j++)
            {
                var claimNumber = clNumbers[j];
                var c = ClaimStruct.Claims[claimNumber - 1];
                higherClaims.Add(c);
            }

            var ccNumber = clNumbers.Last();
            // Ancestors are passed in header order, for example claims 1 then 3 for "1,3,5".
            var zenkiCheck = new CheckZenki2(ClaimStruct.Claims[ccNumber - 1], higherClaims);

            var result = zenkiCheck.Execute();

            return new CheckResultItem()
            {
                headerTitle = header,
                CheckResultList = result
            };
        }
    }
}
