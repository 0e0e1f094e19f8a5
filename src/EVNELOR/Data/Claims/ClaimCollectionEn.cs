/*
 * Builds an ordered, cross-checked collection of English claims from the text of all claims. The
 * constructor splits the text into ClaimItemEn objects and sorts them by claim number. It then
 * recomputes each item's numbers error against the whole set, builds claim sequences only when no
 * item has such an error, and finally assigns dependency types. Sequence building and type
 * assignment both read results already stored on the cited claims, so they rely on the ascending
 * sort and on cited numbers being lower than the citing one.
 */
using EVNELOR.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Data.Claims
{
    public class ClaimCollectionEn<T> : IEnumerable<T>, IEnumerable where T : IClaimItem
    {
        /// <summary>
        /// Passed unchanged to every ClaimItemEn and reused by the explicit conversion.
        /// </summary>
        private readonly string sdModelPath;
        private readonly string posModelPath;
        private readonly string tagDictPath;
        private T[] items;
        private string textOfAllClaims;
        /// <summary>
        /// Set only when MakeClaimSequences cannot find a cited claim, or through the public
        /// setter.
        /// </summary>
        private bool containsDependentError;

        public ClaimCollectionEn(string textOfAllClaims, string sdModelPath, string posModelPath, string tagDictPath)
        {
            this.SetTextOfAllClaims(textOfAllClaims);
            this.sdModelPath = sdModelPath;
            this.posModelPath = posModelPath;
            this.tagDictPath = tagDictPath;
            this.items = this.SplitClaimText(textOfAllClaims);
            // Sorting must precede the steps below, which need lower-numbered claims handled
            // first.
            this.items = items.OrderBy(i => i.ClaimNumber).ToArray();
            // Overwrites whatever numbers error each item set for itself.
            this.CheckForIncrectDependIndepends();
            // When any item has a numbers error, no item receives sequences from this class.
            if (this.All<T>(r => !r.ContainsDependentNumbersError))
                this.SetClaimSequences();
            this.SetDependTypes();
        }

        private T[] GetItems() { return this.items; }
        private void SetItems(T[] value) { this.items = value; }

        public int Count
        {
            get
            {
                return this.GetItems().Length;
            }
        }

        public string TextOfAllClaims
        {
            get
            {
                return this.textOfAllClaims;
            }
        }
        private void SetTextOfAllClaims(string value) { this.textOfAllClaims = value; }

        public bool ContainsDependentError
        {
            get
            {
                return this.containsDependentError;
            }
            set
            {
                this.containsDependentError = value;
            }
        }

        /// <summary>
        /// Iterates the array held at the time of the call.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            var items = this.GetItems();
            for (int index = 0; index < items.Length; ++index)
                yield return items[index];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public T GetClaimItem(int claimNumber)
        {
            return GetItems().FirstOrDefault(i => i.ClaimNumber == claimNumber);
        }

        /// <summary>
        /// Flags an item when any cited number is below 1, not lower than its own number, or
        /// absent. Claim 3 citing 0, 3 or 4 is flagged, as is claim 3 citing 2 when no claim 2
        /// exists.
        /// </summary>
        private void CheckForIncrectDependIndepends()
        {
            foreach (T obj in this.GetItems())
                obj.ContainsDependentNumbersError = obj.DependClaimNumbers.Where(i=>
                    i < 1 || i >= obj.ClaimNumber || !ContainsClaimNumber(i)
                ).Any();
        }

        private bool ContainsClaimNumber(int claimNumber)
        {
            return this.GetItems().Any(i => i.ClaimNumber == claimNumber);
        }

        private void SetDependTypes()
        {
            foreach (T obj in this.GetItems())
            {
                // Types are assigned in ascending order, so any claim cited by an item without a
                // numbers error is lower-numbered and already has its type.
                DependType dependType = obj.ContainsDependentNumbersError ? DependType.Error : this.GetDependType(obj);
                obj._DependType = dependType;
            }
        }

        /// <summary>
        /// Claim 2 citing 1 is Single, and claim 3 citing 1 and 2 is Multiple. Claim 4 citing 2 and
        /// 3 is MultipleMultiple because 3 is Multiple. Citing an Error or missing claim yields
        /// Error.
        /// </summary>
        private DependType GetDependType(T item)
        {
            int count = item.DependClaimNumbers.Count<int>();
            switch (count)
            {
                case 0:
                    return DependType.Independent;
                case 1:
                    int claimNumber = item.DependClaimNumbers.First<int>();
                    return !this.CheckClaimError(claimNumber) ? DependType.Single : DependType.Error;
                default:
                    List<int> dependClaimNumbers = item.DependClaimNumbers;
                    if (dependClaimNumbers.Any<int>(i => this.CheckClaimError(i)))
                        return DependType.Error;
                    // IsMultipleDependent uses First, reached only after every cited number passed
                    // CheckClaimError, so each cited claim exists.
                    return !this.CitesMultipleDependent(dependClaimNumbers) ? DependType.Multiple : DependType.MultipleMultiple;
            }
        }

        private bool CitesMultipleDependent(List<int> claimNubmers)
        {
            return claimNubmers.Any(i => this.IsMultipleDependent(i));
        }

        private bool CheckClaimError(int claimNumber)
        {
            T obj = this.GetItems().FirstOrDefault<T>(i => i.ClaimNumber == claimNumber);
            // A missing claim counts as an error, so a dangling reference makes the citing claim
            // Error.
            if (object.ReferenceEquals(obj, default(T)))
                return true;
            return obj._DependType == DependType.Error;
        }

        /// <summary>
        /// Reruns the constructor on the source's text and paths, so the items are parsed again
        /// rather than taken over.
        /// </summary>
        public static explicit operator ClaimCollectionEn<T>(ClaimCollectionEn<IClaimItem> v)
        {
            return new ClaimCollectionEn<T>(v.TextOfAllClaims, v.sdModelPath, v.posModelPath, v.tagDictPath);
        }
        private void SetClaimSequences()
        {
            foreach (T obj in this.GetItems())
                obj.ClaimSequences = this.MakeClaimSequences(obj);
        }

        /// <summary>
        /// Independent claim n yields the single sequence n. A dependent claim appends :n to every
        /// sequence of each cited claim, so claim 2 citing 1 gives 1:2, and claim 3 citing 1 and 2
        /// gives 1:3 and 1:2:3.
        /// </summary>
        private ClaimSequences MakeClaimSequences(T t)
        {
            ClaimSequences sequences = new ClaimSequences();
            if (!t.DependClaimNumbers.Any<int>())
            {
                sequences.Add(t.ClaimNumber.ToString());
                return sequences;
            }
            t.DependClaimNumbers.ForEach(
                i =>
                {
                    try
                    {
                        this.GetItems().First<T>(r => r.ClaimNumber == i).ClaimSequences.ToList<string>().ForEach(
                                r => sequences.Add(r + ":" + t.ClaimNumber.ToString()));
                    }
                    catch (InvalidOperationException)
                    {
                        // A cited number with no matching claim makes First throw; the error is
                        // recorded here and that number adds no sequences.
                        this.ContainsDependentError = true;
                    }
                });
            return sequences;
        }

        private T[] SplitClaimText(string claimText)
        {
            try
            {
                // Drops a leading block that starts with 【発明者名】, up to the next 【.
                Regex regex1 = new Regex(@"^\s*【発明者名】[^【]*");
                string input;
                if (regex1.IsMatch(claimText))
                    input = regex1.Replace(claimText, string.Empty);
                else
                    input = claimText;

                // The number group accepts 1 to 999 without a leading zero, or kanji numerals;
                // closing brackets right after the number are consumed with the marker.
                Regex regex2 = new Regex("(?:請求項|特許請求の範囲【請求項)(?<number>(?:[1-9][0-9]?[0-9]?)|[一二三四五六七八九十][百十]?)[\\]】]*", RegexOptions.Multiline);
                // Split also returns the captured number, giving [text before first marker, number
                // 1, text 1, number 2, text 2, ...]. The leading part is discarded, so 請求項1 A 請求項2
                // B gives five entries and two claims.
                string[] array = regex2.Split(input);
                int length = array.Length / 2;
                List<ClaimItemEn> claimItemList = new List<ClaimItemEn>();
                for (int index = 0; index < length; ++index)
                {
                    // A kanji numeral captured by the group makes int.Parse throw; this and any
                    // other failure here are rethrown as ApplicationException with the original as
                    // inner exception.
                    var claimNumber = int.Parse(array[2 * index + 1]);
                    var text = array[2 * index + 2];
                    ClaimItemEn claimItem =new ClaimItemEn(claimNumber,text,sdModelPath,posModelPath,tagDictPath);
                    claimItemList.Add(claimItem);
                }
                return claimItemList.Cast<T>().ToArray<T>();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("クレーム文への分割に失敗しました", ex);
            }
        }
        private bool IsMultipleDependent(int number)
        {
            T obj = this.GetItems().First<T>(i => i.ClaimNumber == number);
            DependType dependType = obj._DependType;
            return dependType == DependType.Multiple || dependType == DependType.MultipleMultiple;
        }
    }
}
