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

        /// <summary>
        /// Paragraph number of an English patent, e.g. [0001]; text without any is treated as
        /// having no paragraph numbers.
        /// </summary>
        public const string Patent = @"\[\d{4}\]";
        /// <summary>
        /// Paragraph marker: [0001], or the marker IntExtensions.ToParagraphFormat writes for
        /// numbered lines.
        /// </summary>
        public const string ParagraphMarker = @"\[\d{4}\]|「￡\d{5}」";
        /// <summary>The marker itself, put on a line of its own.</summary>
        public const string ParagraphMarkerReplacement = "$0";
        /// <summary>Group name of the number in ChangeFromDigitalToDotRegex.</summary>
        public const string StringNum = "num";
        /// <summary>A numbered line "12. " at the start of a line.</summary>
        public const string ChangeFromDigitalToDotRegex = @"(?m)^(?<num>\d{1,4})\.(?=\s)";
        /// <summary>Padding after a section heading.</summary>
        public const string PadCharsForTitleLine = @"[ \t:：]*";
        /// <summary>Penn Treebank tags read by PickupClaimElementsEn.</summary>
        public const string TagNN = "NN";
        public const string TagJJ = "JJ";
        public const string TagDT = "DT";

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
