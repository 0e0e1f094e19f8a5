/*
 * Classifies each claim's dependency form from the claims it cites and writes two values onto it:
 * _DependType for how the claim itself cites, and _InheritanceDependType, which passes multiple
 * forms found up the chain down to dependents. Claims are visited in list order, and each one
 * reads the values already stored on its parents. A parent must therefore come before the claims
 * that cite it.
 */
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Action.Claim
{
    public static class DependentTypeDetector
    {
        public static void Execute(ClaimCollection claimStruct)
        {
            for (int i = 0; i < claimStruct.Claims.Count(); i++)
            {
                DetectDependType(ref claimStruct, i);
            }
        }

        private static void DetectDependType(ref ClaimCollection claimStruct, int index)
        {
            var claim = claimStruct.Claims[index];
            var dependNumbers = claim.DependClaimNumbers;

            // With one cited claim, the inherited form follows the parent's, with Independent
            // raised to Single. The claim's own DependType stays Single unless the parent inherits
            // MultipleMultiple.
            switch (dependNumbers.Count)
            {
                case 0:
                    claim._InheritanceDependType = InheritanceDependType.Independent;
                    claim._DependType = DependType.Independent;
                    return;
                case 1:
                    switch (claimStruct.GetClaimItem(dependNumbers.First())._InheritanceDependType)
                    {
                        case InheritanceDependType.Independent:
                        case InheritanceDependType.Single:
                            claim._InheritanceDependType = InheritanceDependType.Single;
                            claim._DependType = DependType.Single;
                            return;
                        case InheritanceDependType.Multiple:
                            claim._InheritanceDependType = InheritanceDependType.Multiple;
                            claim._DependType = DependType.Single;
                            return;
                        case InheritanceDependType.MultipleMultiple:
                            claim._InheritanceDependType = InheritanceDependType.MultipleMultiple;
                            claim._DependType = DependType.DependMultipleMultiple;
                            return;
                        // An inherited value outside the listed cases leaves the claim's fields as
                        // they were.
                        default:
                            return;
                    }
                // Suppose claims 2 and 3 each cite only claim 1. Claim 4, citing 2 and 3, gets
                // Multiple. Claim 5, citing only 4, inherits Multiple but keeps DependType Single.
                // Claim 6, citing 4 and 5, sees an inherited Multiple and claim 4's own Multiple,
                // so it becomes MultipleMultiple. Claim 7, citing 5 and 1, sees an inherited
                // Multiple but only Single and Independent own types, so it becomes
                // IndirectMultipleMultiple.
                default:
                    var inheritanceTypes = new List<InheritanceDependType>();
                    var dependTypes = new List<DependType>();
                    foreach (var number in dependNumbers)
                    {
                        var parent = claimStruct.GetClaimItem(number);
                        inheritanceTypes.Add(parent._InheritanceDependType);
                        dependTypes.Add(parent._DependType);
                    }

                    if (inheritanceTypes.Any(x => x == InheritanceDependType.Multiple || x == InheritanceDependType.MultipleMultiple))
                    {
                        if (dependTypes.Any(x => x == DependType.Multiple || x == DependType.MultipleMultiple || x == DependType.IndirectMultipleMultiple))
                        {
                            claim._InheritanceDependType = InheritanceDependType.MultipleMultiple;
                            claim._DependType = DependType.MultipleMultiple;
                            return;
                        }

                        claim._InheritanceDependType = InheritanceDependType.MultipleMultiple;
                        claim._DependType = DependType.IndirectMultipleMultiple;
                        return;
                    }

                    claim._InheritanceDependType = InheritanceDependType.Multiple;
                    claim._DependType = DependType.Multiple;
                    return;
            }
        }
    }
}
