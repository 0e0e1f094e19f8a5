/*
 * Holds a mutable list of claim-sequence strings, exposes it for enumeration in insertion order,
 * and converts it on demand into one integer queue per string through ToListOfQueue. The list is
 * filled with Add and AddRange and emptied with Clear; no parsing happens until ToListOfQueue is
 * called, so malformed entries only throw there.
 */
using EVNELOR.Data.Claims;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Data.Claims
{
    public class ClaimSequences : IEnumerable<string>, IEnumerable
    {
        private List<string> _seqs;

        public ClaimSequences()
        {
            this.SetSeqs(new List<string>());
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy, so Add and Clear also change the
        /// caller's list.
        /// </summary>
        public ClaimSequences(List<string> seqs)
        {
            this.SetSeqs(seqs);
        }

        private List<string> GetSeqs() { return this._seqs; }
        private void SetSeqs(List<string> value) { this._seqs = value; }

        public void Add(string seq)
        {
            this.GetSeqs().Add(seq);
        }

        public void AddRange(IEnumerable<string> seqs)
        {
            this.GetSeqs().AddRange(seqs);
        }

        public void Clear()
        {
            this.GetSeqs().Clear();
        }

        /// <summary>
        /// Turns each "a:b:c" or "a,b,c" sequence (ClaimCollectionEn joins with ":", the sequence
        /// generators with ",") into a queue of ints; a part like "2-5" puts only its start in the queue.
        /// </summary>
        public List<Queue<int>> ToListOfQueue()
        {
            List<Queue<int>> list = new List<Queue<int>>();
            this.GetSeqs().ForEach(i =>
            {
                Queue<int> queue = new Queue<int>();
                // For example "1:3-5:2" splits into [1], [3,5], [2] and yields the queue 1, 3, 2.
                foreach (string[] strArray in i.Split(':', ',').Select<string, string[]>(r => r.Split('-')).ToList<string[]>())
                {
                    switch (strArray.Length)
                    {
                        case 1:
                            // An empty or non-numeric part, such as the one after a trailing
                            // comma, makes int.Parse throw.
                            queue.Enqueue(int.Parse(strArray[0]));
                            continue;
                        case 2:
                            int start = int.Parse(strArray[0]);
                            int end = Convert.ToInt32(strArray[1]);
                            // A reversed range or a part with more than one hyphen throws.
                            if (start > end)
                                throw new ApplicationException();
                            queue.Enqueue(start);
                            continue;
                        default:
                            throw new ApplicationException();
                    }
                }
                // Queues are added in the same order as the stored strings.
                list.Add(queue);
            });
            return list;
        }

        /// <summary>
        /// Yields the raw strings, not the parsed queues.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return this.GetSeqs().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
