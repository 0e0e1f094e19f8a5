using System.Collections.Generic;
using EVNELOR.Action.CheckNumbers;
using EVNELOR.Action.SpellCheck;
using EVNELOR.Data.Claims;
using EVNELOR.Data.Descriptions;
using GALNOTO.Nlp.HMM.Utility;
using GALNOTO.Nlp.Utility;
using EVNELOR.Action.Spliter.Model;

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
    }
}
