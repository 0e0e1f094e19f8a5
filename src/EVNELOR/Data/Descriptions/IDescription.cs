/*
 * Contract for a specification that enumerates as strings and exposes its language, its paragraphs
 * by index and as a sequence, its paragraph count, its claims, abstract, name and text.
 */
using System.Collections.Generic;
using GALNOTO.WdLint.Data;
using EVNELOR.Data.Claims;

namespace EVNELOR.Data.Descriptions {
    public interface IDescription : IEnumerable<string> {
        Language Language { get; }
        IEnumerable<string> Paragraph { get; }
        string GetParagraph(int i);
        int ParagraphCount { get; }
        bool ContainsClaims { get; }
        ClaimCollectionEn<IClaimItem> ClaimCollection { get; }
        string Abstract { get; }
        string Name { get; }
        string Text { get; }
    }

    public enum Language {
        Japanease,
        English
    }
}
