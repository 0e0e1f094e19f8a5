namespace EVNELOR.Data
{
    public static class ConstTextEn
    {

        /// <summary>
        /// Articles allowed at the start of an English claim element, compared with those allowed
        /// inside it.
        /// </summary>
        public static readonly string[] DeterminersFirst = new[] { "The", "A" };
        public static readonly string[] Determiners = new[] { "a", "an", "said" };
        /// <summary>
        /// Bracketed markers that are skipped when words in a claim are examined.
        /// </summary>
        public static readonly string[] ExceptWordsInClaim = new[] { "[1]", "[2]", "[3]", "[4]" };

        public static readonly string[] SubTitlesRegex = new[] { @"(\d|\[[0-9 ]+\])(\-| )Epsilon(\:)?", @"(\d|\[[0-9 ]+\])(\-| )Theta(\:)?", @"(\d|\[[0-9 ]+\])(\-| )Gamma(\:)?" };
        /// <summary>
        /// Headings of English description chapters, from the bracketed Summary and roman-numeral
        /// headings down to five levels of dotted numbering.
        /// </summary>
        public static readonly string[] DescriptionChaptersRegex = new[]
        {
            @"\[[0-9 ]+\](\-| )((Summary)|(I)|(II)|(III)|(IV))(\.?)",// Summary~IV章
            @"[0-9]\..+",
            @"[0-9]\.[0-9]\..+",
            @"[0-9]\.[0-9]\.[0-9]\..+",
            @"[0-9]\.[0-9]\.[0-9]\.[0-9]\..+",
            @"[0-9]\.[0-9]\.[0-9]\.[0-9]\.[0-9]\.(\.)*.+"
        };
    }
}
