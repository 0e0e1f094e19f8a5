// Plain stand-in for the OpenNLP English tools (sentence detector, tokenizer, part-of-speech tagger).
// No served package does this work here. This is not a maximum-entropy implementation: it splits
// sentences and tokens by rules and tags tokens (Penn Treebank tags) from a small built-in word list
// plus suffix rules. The model paths the callers pass (symbol.tbl, symbol.fmt from the exe folder) are
// accepted but not read; the tag dictionary path (symbol.vcb) is read when the file exists, one word a
// line followed by its tags ("word TAG1 TAG2 ..."), and its first tag wins over the built-in rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace OpenNLP.Tools.SentenceDetect
{
    /// <summary>Stand-in: splits after . ! ? followed by white space and a capital letter.</summary>
    public class EnglishMaximumEntropySentenceDetector
    {
        static readonly Regex Boundary = new Regex(@"(?<=[.!?])\s+(?=[A-Z""(])");
        static readonly Regex Abbreviation = new Regex(@"(?:\b(?:FIG|FIGS|Fig|Figs|No|Nos|e\.g|i\.e|etc|Mr|Dr|approx)\.|\b\d+\.)$");

        public EnglishMaximumEntropySentenceDetector(string modelPath)
        {
        }

        public string[] SentenceDetect(string input)
        {
            var sentences = new List<string>();
            if (string.IsNullOrWhiteSpace(input))
            {
                return sentences.ToArray();
            }
            int start = 0;
            foreach (Match m in Boundary.Matches(input))
            {
                var candidate = input.Substring(start, m.Index - start);
                if (Abbreviation.IsMatch(candidate))
                {
                    continue;
                }
                if (candidate.Trim().Length > 0)
                {
                    sentences.Add(candidate.Trim());
                }
                start = m.Index + m.Length;
            }
            var rest = input.Substring(start).Trim();
            if (rest.Length > 0)
            {
                sentences.Add(rest);
            }
            return sentences.ToArray();
        }
    }
}

namespace OpenNLP.Tools.Tokenize
{
    public abstract class AbstractTokenizer
    {
        public abstract string[] Tokenize(string input);
    }

    /// <summary>Stand-in: white space and punctuation split the tokens.</summary>
    public class EnglishRuleBasedTokenizer : AbstractTokenizer
    {
        private readonly Regex token;

        public EnglishRuleBasedTokenizer(bool splitOnHyphen)
        {
            token = splitOnHyphen
                ? new Regex(@"\d+(?:[.,]\d+)*|[A-Za-z0-9']+|[^\sA-Za-z0-9]")
                : new Regex(@"\d+(?:[.,]\d+)*|[A-Za-z0-9']+(?:-[A-Za-z0-9']+)*|[^\sA-Za-z0-9]");
        }

        public override string[] Tokenize(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return new string[0];
            }
            return token.Matches(input).Cast<Match>().Select(m => m.Value).ToArray();
        }
    }
}

namespace OpenNLP.Tools.PosTagger
{
    /// <summary>Stand-in: word list, tag dictionary file (if any) and suffix rules.</summary>
    public class EnglishMaximumEntropyPosTagger
    {
        static readonly Dictionary<string, string> Lexicon = BuildLexicon();
        private readonly Dictionary<string, string> tagDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public EnglishMaximumEntropyPosTagger(string modelPath, string tagDictionaryPath)
        {
            if (!string.IsNullOrEmpty(tagDictionaryPath) && File.Exists(tagDictionaryPath))
            {
                foreach (var line in File.ReadAllLines(tagDictionaryPath))
                {
                    var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length >= 2 && !tagDictionary.ContainsKey(parts[0]))
                    {
                        tagDictionary.Add(parts[0], parts[1]);
                    }
                }
            }
        }

        public string[] Tag(string[] tokens)
        {
            return tokens.Select(TagOne).ToArray();
        }

        private string TagOne(string token)
        {
            string tag;
            if (tagDictionary.TryGetValue(token, out tag))
            {
                return tag;
            }
            var lower = token.ToLowerInvariant();
            if (Lexicon.TryGetValue(lower, out tag))
            {
                return tag;
            }
            if (Regex.IsMatch(token, @"^\d+(?:[.,]\d+)*[A-Za-z]?$"))
            {
                return "CD";
            }
            if (Regex.IsMatch(token, @"^[^A-Za-z0-9]+$"))
            {
                return token == "," || token == "." || token == ":" || token == "(" || token == ")" ? token : "SYM";
            }
            if (lower.EndsWith("ly")) return "RB";
            if (lower.EndsWith("ing")) return "VBG";
            if (lower.EndsWith("ed")) return "VBN";
            if (Regex.IsMatch(lower, @"(?:al|ive|able|ible|ous|ic|ar|ful|less|ent|ant)$")) return "JJ";
            if (lower.EndsWith("s") && !lower.EndsWith("ss") && !lower.EndsWith("us") && !lower.EndsWith("is")) return "NNS";
            return "NN";
        }

        private static Dictionary<string, string> BuildLexicon()
        {
            var d = new Dictionary<string, string>();
            Action<string, string> add = (words, tag) =>
            {
                foreach (var w in words.Split(' '))
                {
                    d[w] = tag;
                }
            };
            add("a an the said each every this that these those another any some no all both either neither", "DT");
            add("of in on at to for with by from into onto between through over under above below about along across against around within without upon via than", "IN");
            add("and or but nor", "CC");
            add("it its they them their he she we i you his her our", "PRP");
            add("can could may might must shall should will would", "MD");
            add("is are was were be been being has have had does do did", "VB");
            add("not also further therein thereon wherein whereby thereby only", "RB");
            add("which who whom whose", "WDT");
            add("first second third fourth fifth sixth seventh eighth ninth tenth predetermined same other such", "JJ");
            add("comprising including having consisting", "VBG");
            add("comprises includes has consists", "VBZ");
            add("configured connected disposed arranged provided coupled attached mounted formed located positioned", "VBN");
            add("made held built bent cut set put kept shown given taken driven known grown drawn split spread laid led fed wound bound found", "VBN");
            add("one two three four five six seven eight nine ten", "CD");
            return d;
        }
    }
}
