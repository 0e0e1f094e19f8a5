/*
 * Extracts noun phrases from an English claim as ClaimElement items, using OpenNLP. Execute first
 * strips clauses matched by fixed patterns and by the except words in ConstTextEn, then splits the
 * rest into sentences. It tags each sentence's tokens with parts of speech and collects one phrase
 * for every NN-tagged token. The three model paths given to the constructor are used to build a
 * new detector or tagger on each call, and nothing else is kept between calls.
 */
using OpenNLP.Tools.PosTagger;
using OpenNLP.Tools.SentenceDetect;
using OpenNLP.Tools.Tokenize;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using EVNELOR.Extensions;

namespace EVNELOR.Action.Claim
{
    public class PickupClaimElementsEn
    {
        #region --- Fields ---
        /// <summary>
        /// SentenceDetector用の学習済みデータファイルへのファイルパス
        /// </summary>
        private readonly string _sentenceDetectorModel;

        /// <summary>
        /// PosTg用の学習済みデータファイルへのパス
        /// </summary>
        private readonly string _posModel;

        /// <summary>
        /// TagDict用の学習済みデータファイルへのパス
        /// </summary>
        private readonly string _tagDict;
        #endregion


        #region --- Constructor ---
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sentenceDetectorModel"></param>
        /// <param name="posModel"></param>
        /// <param name="tagDict"></param>
        public PickupClaimElementsEn(
            string sentenceDetectorModel, string posModel, string tagDict)
        {
            _sentenceDetectorModel = sentenceDetectorModel;
            _posModel = posModel;
            _tagDict = tagDict;
        }
        #endregion


        #region --- Methods ---

        /// <summary>
        /// 品詞解析を実行する
        /// </summary>
        /// <param name="text">解析対象の文字列</param>
        /// <returns></returns>
        public List<ClaimElement> Execute(string text)
        {
            string deltedTag = DeleteExceptWord(text); // 特定の語句を削除（;やbyなど）

            // Results are flattened in sentence order; Index restarts at 0 for each sentence, so
            // it is unique only within one sentence.
            return GetSentences(deltedTag) // 文ごとに分割
                .Select(s => GetPosInUnit(s))
                .SelectMany(ps => GetClaimElements(ps)).ToList();
        }

        /// <summary>
        /// 特定の語句を削除する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        string DeleteExceptWord(string text)
        {
            // Matches a digit, " of ", then words, spaces and commas up to a ; , or . — for
            // example "1 of the device, wherein the x;" is consumed whole, because commas are
            // inside the character class.
            Regex regexBy = new Regex(@"[\d] of [ ,\w]+[;,.]", RegexOptions.IgnoreCase);
            // Removes any run of words, spaces and commas that ends in "; ", that is, each clause
            // in front of a semicolon followed by a space.
            Regex regexSemicolon = new Regex(@"[ ,\w]+; ", RegexOptions.IgnoreCase);

            Regex regexStake = new Regex(@"[,]?[ ]?wherein", RegexOptions.IgnoreCase);

            string[] exceptAry = ConstTextEn.ExceptWordsInClaim;

            // The except words are escaped, so markers such as "[1]" are matched literally.
            var regexExcept = new Regex(
                @"[ ,\w]*(" + string.Join("|", exceptAry.Select(Regex.Escape)) + @")| from[ ,\w]*", RegexOptions.IgnoreCase);

            // The patterns run in this order and each match becomes one space, so later patterns
            // see the text left by earlier ones. The except pattern also removes " from" and the
            // words, spaces and commas that follow it.
            var regexs = new[] {
                regexBy, regexSemicolon, regexStake,
                regexExcept };
            regexs.ToList().ForEach(r => text = r.Replace(text, " "));

            return text;
        }

        /// <summary>
        /// 複数の文に分割する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        string[] GetSentences(string text)
        {
            string[] sentences = null;
            // A new detector is built from the stored model path on every call.
            EnglishMaximumEntropySentenceDetector sentenceDetector =
                new EnglishMaximumEntropySentenceDetector(_sentenceDetectorModel);
            sentences = sentenceDetector.SentenceDetect(text);

            return sentences;
        }

        /// <summary>
        /// 品詞解析を行う
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        TextHolder[] GetPosInUnit(string text)
        {
            AbstractTokenizer tokenizer = new EnglishRuleBasedTokenizer(false);
            var tokens = tokenizer.Tokenize(text);

            EnglishMaximumEntropyPosTagger posTagger =
                new EnglishMaximumEntropyPosTagger(_posModel, _tagDict);
            var posTag = posTagger.Tag(tokens);

            // Tokens and tags are paired by position, which assumes Tag returns one tag per token.
            return Enumerable.Range(0, tokens.Length)
                .Select(i => new TextHolder() { Token = tokens[i], PosTag = posTag[i] })
                .ToArray();
        }

        /// <summary>
        /// NNを含む塊で要素を取得
        /// </summary>
        /// <param name="p"></param>
        List<ClaimElement> GetClaimElements(TextHolder[] p)
        {
            List<ClaimElement> AreaNNs = new List<ClaimElement>();

            // Each token tagged exactly TagNN starts its own phrase, so consecutive nouns give
            // nested phrases: for "data storage device" all tagged NN, the results are "data",
            // "data storage" and "data storage device". A token whose tag only contains TagNN is
            // taken in as a prefix but never starts a phrase.
            for (int i = 0; i < p.Length; i++)
            {
                // NNを見つけた場合
                if (p[i].PosTag == ConstTextEn.TagNN) // "NN"
                {
                    // NNの塊を格納する構造体の作成
                    var areaNN = new ClaimElement() { Element = p[i].Token };

                    // NNの前方の単語を調査する
                    for (int j = i - 1; j >= 0; j--)
                    {
                        // 前方にNNがあれば追加する
                        if (p[j].PosTag.Contains(ConstTextEn.TagNN)
                            || p[j].PosTag == ConstTextEn.TagJJ
                            && p[j].Token != "that")
                        {
                            // Because && binds tighter than ||, a token is prepended when its tag
                            // contains TagNN, or when it is tagged TagJJ and is not "that"; a
                            // noun-tagged "that" is still prepended.
                            areaNN.Element = p[j].Token + " " + areaNN.Element;
                        }
                        // それ以外ならNNの塊が終わりなのでbreak
                        else
                        {
                            // 冠詞なら限定詞として格納する
                            if ((p[j].PosTag == ConstTextEn.TagDT // 限定詞
                                || p[j].Token == "that"
                                || p[j].Token == "a")
                                && p[j].Token != string.Empty)
                            {
                                // The word that ends the backward scan becomes the determiner only
                                // if it is a TagDT token, "that" or "a"; any other word ends the
                                // phrase with no determiner.
                                areaNN.Determiner = p[j].Token;
                            }
                            break;
                        }
                    }
                    if (areaNN.Element != string.Empty)
                    {
                        AreaNNs.Add(areaNN);
                    }
                }
            }

            // Index is set after all phrases are collected, so it is the phrase's 0-based order
            // within this sentence.
            for (int i = 0; i < AreaNNs.Count; i++)
            {
                AreaNNs[i].Index = i;
            }
            return AreaNNs;
        }
        #endregion
    }
}
