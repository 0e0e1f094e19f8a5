/*
 * Immutable value for one place to annotate, fixed by the constructor.
 */
namespace GALNOTO.EVNELOR.Model.DTO
{
    /// <summary>
    /// 注記する位置: 名称、符号、開始位置、終了位置 (終了位置の文字を含む)
    /// </summary>
    public class Position
    {
        public Position(string name, string symbols, int start, int endInclusive)
        {
            Name = name;
            Symbols = symbols;
            Start = start;
            EndInclusive = endInclusive;
        }

        public string Name { get; }
        public string Symbols { get; }
        public int Start { get; }
        /// <summary>
        /// Inclusive, so a one-character span has EndInclusive equal to Start.
        /// </summary>
        public int EndInclusive { get; }
    }
}
