/*
 * Matches a condition string against a list of strings. EvaluateCondition strips a decoded
 * substring from the condition, pulls tokens out with a decoded regex, expands range tokens into
 * operand-operator sequences, then evaluates the tokens from left to right. An operand scores a
 * hit when it equals some string in the list. The results are decoded strings, combined in pairs
 * by evaluate into a whole, partial or no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GALNOTO.EVNELOR.Model.Test.Action.Japanese.RequsetForm {
    public class ConditionChecker {
        public ConditionChecker() {
        }


        /// <summary>
        /// 条件と引数のマッチング結果（マッチしたかどうか）を返す。
        /// </summary>
        public static string EvaluateCondition(List<string> list, string condition) {

            string pattern = StringDecoder.my(-100984505);
            List<string> conditionList = Regex.Matches(
                    condition.Replace(StringDecoder.my(-101036224), ""),
                    pattern)
                        .Cast<Match>()
                        .Select(m => m.Value)
                        .ToList();

            conditionList = toConditionList(conditionList);

            // The input list goes in the first parameter, which evaluateCondition uses as the
            // strings to match against; the tokens go in the second.
            return evaluateCondition(list, conditionList);

        }


        private static List<string> toConditionList(List<string> conditionStrList) {

            List<string> rs = new List<string>();

            for (int i = 0; i < conditionStrList.Count; i++) {

                string str = conditionStrList[i];
                // A range token splits on / and ~ into a key and two integers. For each integer
                // from start to end it adds one formatted token and one operator token, and the
                // final operator is then dropped. Example: 1 to 3 adds six items and keeps five,
                // three operands joined by two operators. int.Parse throws on non-numeric bounds.
                if (str.Contains(StringDecoder.my(-100984474))) {

                    string[] s = str.Split(new char[] { '/', '~' });
                    if (s.Length == 3) {
                        string key = s[0].Trim();
                        int start = int.Parse(s[1].Trim());
                        int end = int.Parse(s[2].Trim());

                        for (int j = start; j <= end; j++) {
                            rs.Add(string.Format(StringDecoder.my(-100984466), key, j));
                            rs.Add(StringDecoder.my(-101036886));
                        }
                    }

                    rs.RemoveAt(rs.Count - 1);

                } else {
                    rs.Add(str);
                }
            }
            return rs;
        }


        /// <summary>
        /// マッチング演算
        /// </summary>
        private static string evaluateCondition(List<string> conditionList, List<string> list) {
            Stack<string> s = new Stack<string>();
            Stack<string> operatorStack = new Stack<string>();

            // There is no precedence: both operator tokens combine the same way, and each operand
            // is combined with the value to its left as soon as it is read. So a, b and c joined
            // by any operators give evaluate(evaluate(a, b), c).
            for (int i = 0; i < list.Count; i++) {
                string token = list[i];

                if (token == StringDecoder.my(-101036821)) {
                    // A bracketed group is evaluated recursively and taken as one operand, joined
                    // to the left operand by a pending operator; the index then skips to its
                    // closing bracket.
                    int matchedCBraketIndex = findMatchedCBraketIndex(list, i);


                    List<string> newCondition = list.Skip(i + 1).Take(matchedCBraketIndex - i - 1).ToList();

                    string expression = evaluateCondition(conditionList, newCondition);

                    if (operatorStack.Count > 0) {
                        s.Push(evaluate(s.Pop(), expression));
                        operatorStack.Pop();
                    } else {
                        s.Push(expression);
                    }

                    i = matchedCBraketIndex;

                } else if ((token == StringDecoder.my(-100984552) || token == StringDecoder.my(-101036886))) {

                    operatorStack.Push(token);

                } else {
                    string result = match(conditionList, token);

                    if (operatorStack.Count > 0 && operatorStack.Peek() == StringDecoder.my(-100984552)) {
                        string left = s.Pop();
                        s.Push(evaluate(left, result));
                        operatorStack.Pop();
                    } else if (operatorStack.Count > 0 && operatorStack.Peek() == StringDecoder.my(-101036886)) {
                        string left = s.Pop();
                        s.Push(evaluate(left, result));
                        operatorStack.Pop();
                    } else {
                        s.Push(result);
                    }
                }
            }
            // With no tokens the stack is empty and the no-match value is returned; otherwise the
            // top of the stack holds the combined value.
            return s.Count > 0 ? s.Peek() : StringDecoder.my(-100984576);
        }

        /// <summary>
        /// 対応する閉じ括弧のインデックスを取得
        /// </summary>
        private static int findMatchedCBraketIndex(List<string> tokens, int index) {
            // Counts nesting from the given opening token: each opener adds one and each closer
            // subtracts one. Example: tokens open, a, open, b, close, close, starting from 0,
            // reach level 0 at index 5. An unbalanced list throws ArgumentException.
            int level = 1;
            for (int i = index + 1; i < tokens.Count; i++) {
                if (tokens[i] == StringDecoder.my(-101036821)) {
                    level++;
                } else if (tokens[i] == StringDecoder.my(-101036983)) {
                    level--;
                }

                if (level == 0) {
                    return i;
                }
            }

            throw new ArgumentException(StringDecoder.my(-100984527));
        }

        private static string match(List<string> conditionList, string token) {
            // Uses exact, case-sensitive string equality: a token equal to any list entry gives
            // the hit value, and otherwise the miss value.
            return conditionList.Any(c => c == token) ? StringDecoder.my(-100984611) : StringDecoder.my(-100984624);
        }
        /// <summary>
        /// Three outcomes: both sides match, one side matches, or neither matches. A side that is
        /// itself a combined value counts as matching when all of it matched, and as partly
        /// matching when part of it did.
        /// </summary>
        private static string evaluate(string expression1, string expression2) {
            // Example: a hit combined with a hit, or with an earlier whole-match result, gives the
            // whole-match value. A hit combined with a miss gives the partial value. Two misses
            // give the no-match value.
            if ((expression1 == StringDecoder.my(-100984611) || expression1 == StringDecoder.my(-100984632))
                && (expression2 == StringDecoder.my(-100984611) || expression2 == StringDecoder.my(-100984632))) {
                return StringDecoder.my(-100984632);
            } else if (expression1 != StringDecoder.my(-100984624) && expression1 != StringDecoder.my(-100984576)
                || expression2 != StringDecoder.my(-100984624) && expression2 != StringDecoder.my(-100984576)) {
                return StringDecoder.my(-100984581);
            }
            return StringDecoder.my(-100984576);
        }

    }
}
