using EVNELOR.Data;
using EVNELOR.Data.Claims;

namespace EVNELOR.Action
{
    public partial class CheckDependencyEn
    {
        /// <summary>
        /// One row per claim: claim number, dependency type label, and the cited-claim diagram.
        /// </summary>
        private ListViewItemMock CreateListItem(IClaimItem claim)
        {
            return new ListViewItemMock(new[] { claim.ClaimNumber.ToString(), GetTypeText(claim), GetLinesText(claim) }, claim._DependType);
        }
    }
}
