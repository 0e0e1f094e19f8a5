/*
 * Builds one list row per claim of an English description, for display of each claim's dependency.
 * Execute checks MeetsCondtion and returns an empty list when the description has no claims;
 * otherwise ExecuteCore walks ClaimCollection in its order and hands each claim to CreateListItem.
 * GetTypeText and GetLinesText turn a claim's dependency type and cited claim numbers into display
 * text.
 */
using System.Collections.Generic;
using System.Linq;
using EVNELOR.Data;
using EVNELOR.Data.Claims;

namespace EVNELOR.Action
{
    public partial class CheckDependencyEn
    {
        private readonly DescriptionEnglish description;
        public CheckDependencyEn(DescriptionEnglish descrip)
        {
            description = descrip;
        }

        public bool MeetsCondtion()
        {
            return description.ContainsClaims;
        }

        public List<ListViewItemMock> Execute()
        {
            // The guard keeps ExecuteCore from reading ClaimCollection when the description
            // reports no claims.
            if (MeetsCondtion())
            {
                return ExecuteCore();
            }
            else
            {
                return new List<ListViewItemMock>();
            }
        }

        private List<ListViewItemMock> ExecuteCore()
        {
            var ret = new List<ListViewItemMock>();
            // The collection is copied with ToList, so rows come out in the same order as the
            // claims.
            description.ClaimCollection.ToList().ForEach(i=>ret.Add(CreateListItem(i)));
            
            return ret;
        }

        /// <summary>
        /// Single dependency deliberately maps to an empty label, so only independent and multiple
        /// forms are labelled; any enum value not listed falls to the undecidable message.
        /// </summary>
        private string GetTypeText(IClaimItem claim)
        {
            string typeText;
            switch (claim._DependType)
            {
                case DependType.Independent:
                    typeText = DialogTexts.Label_Independent;
                    break;
                case DependType.Single:
                    typeText = string.Empty;
                    break;
                case DependType.Multiple:
                    typeText = DialogTexts.Label_Multiple;
                    break;
                case DependType.MultipleMultiple:
                    typeText = DialogTexts.Label_MultipleMultiple;
                    break;
                default:
                    typeText = DialogTexts.Message_Undecidable;
                    break;
            }
            return typeText;
        }

        private string GetLinesText(IClaimItem claim)
        {
            var rowsText = string.Empty;
            var dependClaimNumbers = claim.DependClaimNumbers;

            // Max would throw on an empty sequence, so a claim citing nothing yields an empty
            // string.
            if (dependClaimNumbers.Any())
            {
                for (int idx = 1; idx <= dependClaimNumbers.Max(); idx++)
                {
                    // Each number from 1 up to the highest cited one gets a line: a cited number,
                    // right-aligned to two characters, plus TypeString_Wave_Connect, or
                    // TypeString_EmptyLine otherwise. For cited {1,3}: " 1" line, empty line, " 3"
                    // line.
                    rowsText += dependClaimNumbers.Contains(idx) ? idx.ToString().PadLeft(2) + ErrorMessages.TypeString_Wave_Connect : ErrorMessages.TypeString_EmptyLine;
                }
            }
            return rowsText;
        }

    }
}
