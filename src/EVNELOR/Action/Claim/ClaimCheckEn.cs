/*
 * Runs the chain check for English claims. The collection is reordered by ClaimSeqenceGeneratorEn,
 * each header in every claim's ClaimSequences is checked with CheckZenki2En against its ancestor
 * claims, and only results that contain an error are kept.
 */
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using EVNELOR.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Action.Claim
{
    public class ClaimCheckEn
    {
        public ClaimCheckEn()
        {
        }

        public List<CheckResultItem> ExecuteAsync(ClaimCollectionEn<ClaimItemEn> claims)
        {
            if(claims.Any(x => x.Name.Replace(" ", "").Length > 0 && x.Name.Replace(" ", "").First() == ' '))
            {
                return new List<CheckResultItem>();
            }
            var generator = new ClaimSeqenceGeneratorEn();
            // The returned collection replaces the argument, so the chains read below are the ones
            // the generator produced.
            claims = generator.Execute(claims);

            // AsOrdered keeps results in the order of the claim chains even though checks run
            // in parallel; every check only reads the shared collection.
            return claims.SelectMany(x => x.ClaimSequences).AsParallel().AsOrdered().Select(i => GetHigherZengiCheckResult(i, claims)).Where(x=>x.containsError).ToList();
        }

        /// <summary>
        /// Claims are found by number through GetClaimItem, not by list position. The last number
        /// in the header is the claim checked, and a one-number header is checked against an empty
        /// ancestor list.
        /// </summary>
        private CheckResultItem GetHigherZengiCheckResult(string header, ClaimCollectionEn<ClaimItemEn> ClaimStruct)
        {
            var clNumbers = header.Split(',').Select(x => int.Parse(x)).ToArray();
            var currClaim = ClaimStruct.GetClaimItem(clNumbers.Last());
            var higherClaims = new List<ClaimItemEn>();

            if (clNumbers.Length != 1)
            {
                higherClaims = clNumbers.Take(clNumbers.Length - 1).Select(n =>
                {
                    return ClaimStruct.GetClaimItem(n);
                }).ToList();
            }

            var zenkiCheck = new CheckZenki2En();
            var result = zenkiCheck.Execute(currClaim, higherClaims);
            return new CheckResultItem()
            {
                headerTitle = header,
                CheckResultList = result
            };
        }
    }
}
