/*
 * Flags Japanese notation problems by running fixed regexes over a description's paragraphs and
 * emitting one result for each check that matched. Search runs the checks in a fixed order: an
 * orthographic-variant check built from the constructor's length value, then the
 * hiragana-preferred, kanji-preferred, half-width katakana, ヴ loanword and colloquial-phrasing
 * lists. The hiragana check, and the orthographic check when OnlyEmbodiment is set, go through
 * searchParagraph, which scans only embodiment paragraphs and always reports Normal possibility.
 * The other checks use SearchWord over the full paragraph range with a possibility chosen per
 * check. All fields are set in the constructor and only read afterwards.
 */
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;
using GALNOTO.Config;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Typo
{
    /// <summary>
    /// 様々な表記ゆれ誤記を摘出してくれるクラス
    /// </summary>
    public class TypoIntegrated : SearchBase
    {
        private readonly Description cls_Description;

        // 各組の前者は一覧に出す説明、後者は段落を検索する正規表現
        private const string hiraganaNotation = "ひらがなで書くのが望ましい語";
        /// <summary>
        /// Unlike the other word lists, this one is searched only in embodiment paragraphs, because
        /// Search passes it to the two-argument overload.
        /// </summary>
        private const string hiraganaPattern = "(殆ど|所謂|於いて|於ける|且つ|即ち|但し|尚、|出来る|有する事|為に|様な|様に|程度の事)";
        private const string kanjiNotation = "漢字で書くのが望ましい語";
        private const string kanjiPattern = "(ネジ|バネ|ビス穴|カシメ|ツマミ|ミゾ|スキマ|ヒダ|ワレ|キズ)";
        private const string halfKatakanaNotation = "半角カタカナ";
        /// <summary>
        /// Covers the half-width katakana block, so a single such character anywhere in a paragraph
        /// is enough to flag it.
        /// </summary>
        private const string halfKatakanaPattern = "[\uFF66-\uFF9F]+";
        private const string foreignNotation = "外来語の表記（ヴ）";
        /// <summary>
        /// Because the bare ヴ is itself an alternative, any paragraph containing ヴ matches,
        /// whichever longer form it is part of.
        /// </summary>
        private const string foreignPattern = "(ヴァ|ヴィ|ヴェ|ヴォ|ヴ)";
        private const string SlangNotation = "口語的な表現";
        private const string slangPattern = "(みたいな|ちゃんと|すごく|とても|いっぱい|ちょっと|だんだん|やっぱり|けれども|なので)";

        /// <summary>
        /// Spliced as literal digits into both orthographic-variant patterns; comes from the
        /// constructor's threthouldCharacterNumber.
        /// </summary>
        private readonly int sentencesMixInputLength;
        /// <summary>
        /// When true the orthographic check uses the embodiment-only search instead of the
        /// whole-range one.
        /// </summary>
        private readonly bool OnlyEmbodiment;

        public TypoIntegrated(Description descrip, int threthouldCharacterNumber, bool onlyEmbodiment)
        {
            cls_Description = descrip;
            this.sentencesMixInputLength = threthouldCharacterNumber;
            this.OnlyEmbodiment = onlyEmbodiment;
        }

        /// <summary>
        /// Each check adds at most one item, so the result holds zero to six items, with the
        /// orthographic one first when present.
        /// </summary>
        public List<VariousItem> Search()
        {
            var items = new List<VariousItem>();

            items.AddRange(SearchOrthographicVariant());
            items.AddRange(SearchUnificationOfNotation(hiraganaNotation, hiraganaPattern));

            items.AddRange(SearchUnificationOfNotation(kanjiNotation, kanjiPattern, VariousItem.Possibility.High));
            items.AddRange(SearchUnificationOfNotation(halfKatakanaNotation, halfKatakanaPattern, VariousItem.Possibility.High));

            items.AddRange(SearchUnificationOfNotation(foreignNotation, foreignPattern, VariousItem.Possibility.Normal));
            items.AddRange(SearchUnificationOfNotation(SlangNotation, slangPattern, VariousItem.Possibility.Normal));

            return items;
        }

        /// <summary>
        /// Searches only embodiment paragraphs, and always reports Normal possibility.
        /// </summary>
        private IEnumerable<VariousItem> SearchUnificationOfNotation(string pattern1, string pattern2)
        {
            var items = new List<VariousItem>();

            //検索
            List<int> paragraphNumbers = searchParagraph(pattern2);

            if (paragraphNumbers.Count != 0)
            {
                items.Add(new VariousItem(paragraphNumbers, pattern2, pattern1, VariousItem.Possibility.Normal));
            }

            return items;
        }

        /// <summary>
        /// 構文を検索し、検索した段落インデックスを返します
        /// </summary>
        /// <param name="pattern">検索文字列</param>
        /// <returns></returns>
        List<int> searchParagraph(string pattern)
        {
            Regex regex = new Regex(pattern);
            // Documents without paragraph numbers keep their embodiment in a separate structure,
            // so the right one is chosen first.
            var embodiment = this.cls_Description.IsNonParagraphNumber ? this.cls_Description.DescriptionNonPara.Embodiment : this.cls_Description.Embodiment;
            // Yields each match's Number property, not its position in the embodiment list, in
            // embodiment order.
            return embodiment.Where(paragraph => regex.IsMatch(paragraph.Text))
                    .Select(paragraph => paragraph.Number).ToList();
        }

        private IEnumerable<VariousItem> SearchUnificationOfNotation(string pattern1, string pattern2, VariousItem.Possibility possibility)
        {
            // Covers every paragraph, from 0 to ParagraphCount - 1 inclusive.
            return this.SearchUnificationOfNotation(pattern1, pattern2, 0, this.cls_Description.ParagraphCount - 1, possibility);
        }

        private IEnumerable<VariousItem> SearchUnificationOfNotation(string pattern1, string pattern2, int start, int end, VariousItem.Possibility possibility)
        {
            var items = new List<VariousItem>();
            SearchWord serching = new SearchWord(this.cls_Description, SearchWord.SearchType.Regex);
            List<int> paragraphNumbers = serching.SearchParagraphsInRange(pattern2, start, end);

            // No item is added when no paragraph matches, so callers may get an empty sequence.
            if (paragraphNumbers.Count != 0)
            {
                items.Add(new VariousItem(paragraphNumbers, pattern2, pattern1, possibility));
            }

            return items;
        }

        private IEnumerable<VariousItem> SearchOrthographicVariant()
        {
            // The length value is inserted into the regexes as literal digits. Example: 20 gives
            // "...(20)\D\D..".
            string lengthText = this.sentencesMixInputLength.ToString();
            string pattern1 = "...(" + lengthText + @")\D\D..";
            string pattern2 = @"・\D・(" + lengthText + @")\D\D\D";

            // In both branches pattern2 is the regex that is searched and pattern1 only becomes
            // the item's description text; the possibility is Normal either way.
            if (this.OnlyEmbodiment)
            {
                return this.SearchUnificationOfNotation(pattern1, pattern2);
            }

            return this.SearchUnificationOfNotation(pattern1, pattern2, VariousItem.Possibility.Normal);
        }

        /// <summary>
        /// The config is ignored; the same six checks run as in Search().
        /// </summary>
        public List<VariousItem> Search(EvnelorConfig config)
        {
            return this.Search();
        }
    }
}
