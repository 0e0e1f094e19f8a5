/*
 * Helpers that turn regex matches into result rows: ToPair makes one MatchPair per match,
 * FilterEntry drops pairs without a number, the Select methods give grouping, ordering and text
 * keys, and ToEntry builds one ResultEntry per group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVNELOR.Data.Descriptions;

public sealed partial class SearchResultsPanel
{
	/// <summary>
	/// 一致 1 件：見出し（最初のグループ、無ければ一致全体）、番号（simpleRegex で一致から取る数字）、一致文字列
	/// </summary>
	private sealed class MatchPair
	{
		public string Key;

		public int Number;

		public string Text;
	}

	private sealed partial class SelectionContext
	{
		public bool MatchesEntry(ResultEntry entry)
		{
			// Compared as text, so a selected key of "03" does not pick entry 3.
			return entry.Number.ToString() == selectedKey;
		}

		public bool MatchesParagraph(Paragraph paragraph)
		{
			// Empty terms are skipped; Contains is ordinal and case-sensitive.
			return searchTerms.Any(t => !string.IsNullOrEmpty(t) && paragraph.Text.Contains(t));
		}
	}

	private sealed partial class SearchContext
	{
		public MatchPair ToPair(Match match)
		{
			// Number becomes -1 when simpleRegex finds nothing or its digits overflow int;
			// FilterEntry later drops those pairs.
			Match number = simpleRegex.Match(match.Value);
			int value;
			// When the pattern has a group but group 1 did not take part, Key is empty.
			return new MatchPair
			{
				Key = match.Groups.Count > 1 ? match.Groups[1].Value : match.Value,
				Number = number.Success && int.TryParse(number.Value, out value) ? value : -1,
				Text = match.Value
			};
		}

		public ResultEntry ToEntry(IGrouping<string, MatchPair> group)
		{
			MatchPair first = group.First();
			// Key and Number come from the first pair only; the group key becomes the text.
			return new ResultEntry(first.Key, first.Number, group.Key);
		}

		public bool IsKept(ResultEntry entry)
		{
			return !string.IsNullOrEmpty(entry.Text);
		}
	}

	internal sealed partial class ResultEntry
	{
		public ResultEntry(string key, int number, string text)
		{
			this.key = key;
			this.number = number;
			this.text = text;
		}

		public int Number => number;

		public string Text => text;

		public ListViewItem ToListItem()
		{
			return new ListViewItem(new string[3] { key, number.ToString(), text });
		}
	}

	private static bool FilterEntry(MatchPair pair)
	{
		return pair.Number >= 0;
	}

	private static string SelectGroupKey(MatchPair pair)
	{
		return pair.Key;
	}

	private static int SelectOrderKey(MatchPair pair)
	{
		return pair.Number;
	}

	private static string SelectText(MatchPair pair)
	{
		return pair.Text;
	}
}
