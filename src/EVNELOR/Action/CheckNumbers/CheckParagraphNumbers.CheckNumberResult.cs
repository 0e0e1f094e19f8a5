/*
 * Defines the record a paragraph-number check produces and an iterator that reports paragraphs
 * whose text is empty after _replace runs on it. Only the empty case yields here: the result
 * carries the paragraph index in Current and has IsEmpty set, with every other field left at its
 * default.
 */
using System.Collections.Generic;
using EVNELOR.Action.CheckNumbers;
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Action.CheckNumbers {
  public struct CheckNumberResult {
        public int Current; // 現在の番号
        public string CurrentRawText; // 現在の番号の生テキスト

        public int Correct; // 正しいであろう番号
        public string CorrectText; // 正しいであろう番号のテキスト

        public bool IsEmpty;

        public int Number; // 見つかった番号
        public int Index; // テキスト中の位置
        public bool IsNan; // 番号が読めない
        public Paragraph.ParagraphType Type; // 番号の種類

        /// <summary>
        /// Chains to this(), so every field not set here starts at zero, null or false.
        /// </summary>
        public CheckNumberResult(int number, int index) : this() {
            Number = number;
            Index = index;
        }

        public CheckNumberResult(Paragraph.ParagraphType type, int number, int index) : this(number, index) {
            Type = type;
        }
    }

    public partial class CheckParagraphNumbers { 
        private IEnumerable<CheckNumberResult> GetParagraphResults() {
            //段落の数だけ繰り返す。
            //0は段落番号なしなので、1から。
            for (int i = 1; i < description_.ParagraphCount; i++) {
                string t = description_.GetParagraph(i);
                _replace(ref t);
                if (t.Length < 1) {
                    yield return new CheckNumberResult {
                        Current = i,
                        IsEmpty = true
                    };
                }
            }
        }
    }
}
