/*
 * Checks each distinct claim element of an English description against the description text.
 * Execute returns an empty list when there are no claims, then ExecuteCore tests the elements in
 * parallel and gathers one SupportCheckElement per element. The result order follows thread
 * completion and is not sorted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;

namespace EVNELOR.Action
{
    public class CheckSupportEn
    {
        public CheckSupportEn()
        {

        }

        public List<SupportCheckElement> Execute(DescriptionEnglish description)
        {
            if (!CanInspect(description))
            {
                return new List<SupportCheckElement>();
            }

            // Distinct removes repeats across claims, so an element shared by several claims is
            // checked once.
            var claimElements = description.ClaimCollection.SelectMany(i => i.ClaimElements).Distinct();

            string descriptionText = description.Description;

            return ExecuteCore(claimElements, descriptionText);
        }

        private List<SupportCheckElement> ExecuteCore(IEnumerable<string> claimElements,string descriptionText)
        {
            var ret = new List<SupportCheckElement>();
            var sync_object_ = new object();

            // The shared list is not thread-safe, so each Add runs under the lock; the regex test
            // runs outside it.
            Parallel.ForEach(claimElements, i =>
            {
                var contained = ContainingCheckEn(i, descriptionText);
                lock (sync_object_)
                {
                    ret.Add(new SupportCheckElement().SetValue(i, contained));
                }
            });

            return ret;
        }

        private SupportCheckElement.CheckResult ContainingCheckEn(SupportCheckElement setname)
        {
            SupportCheckElement.CheckResult result = SupportCheckElement.CheckResult.None;
            if (!setname.ContainsInEmbodiments)
            {
                result = SupportCheckElement.CheckResult.Warning;
            }
            return result;

        }

        private bool ContainingCheckEn(string element, string text)
        {
            var escaped = Regex.Escape(element);
            // The element is escaped so its characters match literally, and the isolation patterns
            // on each side stop it matching inside a longer word; case is ignored.
            var regex = new Regex(ErrorMessages.regex_Isolation + escaped + ErrorMessages.regex_EndIsolation , RegexOptions.IgnoreCase);
            return regex.IsMatch(text);
        }

        private bool CanInspect(DescriptionEnglish description)
        {
            return description.ContainsClaims;
        }

    }
}
