using System.Collections.Generic;
using System.Linq;
using EVNELOR.Action.CheckNumbers;
using EVNELOR.Action.SpellCheck;
using EVNELOR.Data.Claims;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Data {
    public partial class Description : IDescription {
        /// <summary>
        /// Yields the paragraphs of the description in the document's language, in index order,
        /// lazily on each enumeration.
        /// </summary>
        public IEnumerable<string> Paragraph {
            get {
                if (IsEnglish) {
                    for (int i = 0; i < DescriptionEn.ParagraphCount; i++) {
                        yield return DescriptionEn.GetParagraph(i);
                    }
                    // Stops here so English documents never fall through to the Japanese list.
                    yield break;
                }

                for (int i = 0; i < ParagraphCount; i++) {
                    yield return paragraphList[i];
                }
            }
        }

        /// <summary>
        /// English claims; null for a Japanese specification (its claims are ClaimStruct).
        /// </summary>
        public ClaimCollectionEn<IClaimItem> ClaimCollection => DescriptionEn?.ClaimCollection;

        /// <summary>
        /// The means and embodiment paragraphs in order, each once, with claim headings
        /// (【請求項ｎ】) removed from their text.
        /// </summary>
        public IEnumerable<Paragraph> GetMeansEmbodimentWithoutClaimNumber() {
            var claimHeading = new System.Text.RegularExpressions.Regex(@"【請求項\d+】");
            return (Means ?? new List<Paragraph>()).Concat(Embodiment ?? new List<Paragraph>())
                .GroupBy(p => p.Number).Select(g => g.First())
                .OrderBy(p => p.Number)
                .Select(p => new Paragraph(p.Number, claimHeading.Replace(p.Text, string.Empty)));
        }

        /// <summary>
        /// The count of paragraphs GetMeansEmbodimentWithoutClaimNumber walks, less one (the
        /// number the last one gets when they are counted from 0).
        /// </summary>
        public int CutMeansParagraphCount => GetMeansEmbodimentWithoutClaimNumber().Count() - 1;
    }
}
