/*
 * GlossarySearcher reruns Japanese symbol gathering on a pool thread and reports the work through
 * workState. ExplainResolver pulls each figure's caption out of the brief description of drawings
 * section.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EVNELOR.Action
{
    /// <summary>
    /// 表示中の明細書から符号（用語）を集め直す。集めている間は workState.IsGlossaryLoading() が true
    /// </summary>
    public sealed class GlossarySearcher
    {
        public void Execute()
        {
            // 明細書が読み込まれていなければ集めるものはない
            if (SharedState.mainWindow == null || SharedState.mainWindow.GetDescription() == null)
            {
                return;
            }
            // The flag is set on the calling thread before the task starts, so anything that runs
            // right after Execute already sees it.
            SharedState.workState.IsGlossaryLoading(true);
            // Execute returns without waiting. SymbolList is filled when the task finishes.
            Task.Run(() =>
            {
                try
                {
                    CheckRunner.SymbolGathering();
                }
                finally
                {
                    // Cleared in the finally block, so a failure during gathering never leaves the
                    // flag set.
                    SharedState.workState.IsGlossaryLoading(false);
                }
            });
        }
    }

    /// <summary>
    /// 本文の【図面の簡単な説明】から、図ごとの説明（【図１】→ その説明文）を取り出す
    /// </summary>
    public sealed class ExplainResolver
    {
        public sealed class ExplainItem
        {
            public string Glossary { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// Captures lazily, from the heading up to the first later 【…】 that is neither a figure
        /// label such as 【図１】 nor a bare number such as 【０００１】, or up to the end. Both half-width
        /// and full-width digits count.
        /// </summary>
        private static readonly Regex section = new Regex(@"【図面の簡単な説明】(?<body>.*?)(?=【(?!図[０-９0-9]+】|[０-９0-9]+】)[^】]*】|$)", RegexOptions.Singleline);
        private static readonly Regex item = new Regex(@"【(?<name>図[０-９0-9]+)】(?<text>[^【]*)");

        public List<ExplainItem> Execute(string richText)
        {
            var list = new List<ExplainItem>();
            // Null input is treated as empty. Without the heading, an empty list is returned.
            var m = section.Match(richText ?? string.Empty);
            if (!m.Success)
            {
                return list;
            }
            // For example, body 【図１】正面図。【図２】側面図。 yields 図１ with 正面図。 and 図２ with 側面図。. Each text
            // stops at the next 【 and is trimmed.
            foreach (Match f in item.Matches(m.Groups["body"].Value))
            {
                list.Add(new ExplainItem { Glossary = f.Groups["name"].Value, Description = f.Groups["text"].Value.Trim() });
            }
            return list;
        }
    }
}
