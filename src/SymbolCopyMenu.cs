/*
 * Adds five copy commands to a split button's drop-down, each writing the shared symbol list to
 * the clipboard as one line per entry. Most commands pass a per-entry formatter to
 * ClipboardTextGenerate, and the sheet command first sorts a clone rather than SymbolList itself.
 * Every command ends in copyTextToClipboard, which skips empty text and otherwise posts a
 * status-bar message after copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using EVNELOR;
using Forms = System.Windows.Forms;

public sealed class SymbolCopyMenu
{
	public SymbolCopyMenu( Forms.ToolStripSplitButton toolStripSplitButton )
	{
		var mergedForm = new Forms.ToolStripMenuItem { Text = LocalizedText.LocalizedString039() };
		mergedForm.Click += clipboardCopyMerged;

		var sakuyaVitalG = new Forms.ToolStripMenuItem { Text = LocalizedText.LocalizedString041() };
		sakuyaVitalG.Click += clipboardCopySakuyaVitalG;

		var sakuyaOfficial = new Forms.ToolStripMenuItem { Text = LocalizedText.LocalizedString045() };
		sakuyaOfficial.Click += clipboardCopySakuyaOfficial;

		var newSakuya = new Forms.ToolStripMenuItem { Text = LocalizedText.LocalizedString040() };
		newSakuya.Click += clipboardCopyNewSakuya;

		var forSheet = new Forms.ToolStripMenuItem { Text = LocalizedText.LocalizedString042() };
		forSheet.Click += clipboardCopyForSheet;

		// The menu order (merged, official, vital G, new, sheet) differs from the order the items
		// are built in.
		toolStripSplitButton.DropDownItems.AddRange( new Forms.ToolStripItem[] { mergedForm, sakuyaOfficial, sakuyaVitalG, newSakuya, forSheet } );
	}
	private void clipboardCopyMerged( object sender, EventArgs e )
	{
		var sb = ClipboardTextGenerate( SharedState.results.SymbolList.SNList, symbolName => $"{symbolName.PowerSymbolA}#{symbolName.PowerSymbolB}" );
		this.copyTextToClipboard( sb.ToString() );
	}
	private void clipboardCopySakuyaVitalG( object sender, EventArgs e )
	{
		var sb = ClipboardTextGenerate( SharedState.results.SymbolList.SNList, symbolName => $"{symbolName.PowerSymbolADigit}{symbolName.SelfDefSetTypeString}{symbolName.SubTypeString}" );
		this.copyTextToClipboard( sb.ToString() );
	}
	private void clipboardCopySakuyaOfficial( object sender, EventArgs e )
	{
		// When the description has no claims, this command copies nothing and shows a message
		// whose text depends on whether the description is English.
		if( !SharedState.mainWindow.GetDescription().ContainsClaims )
		{
			if( SharedState.mainWindow.GetDescription().IsEnglish )
			{
				Forms.MessageBox.Show( LocalizedText.LocalizedString044() );
			}
			else
				Forms.MessageBox.Show( LocalizedText.LocalizedString043() );
			return;
		}
		var sb = ClipboardTextGenerate( SharedState.results.SymbolList.SNList, symbolName => $"{symbolName.PowerSymbolA}{symbolName.PowerSymbolADigit}{symbolName.SubTypeString}" );
		this.copyTextToClipboard( sb.ToString() );
	}
	private void clipboardCopyNewSakuya( object sender, EventArgs e )
	{
		// Writes Count values only, with no padding.
		var sb = new StringBuilder();
		SharedState.results.SymbolList.SNList.ForEach( symbolName =>
		{
			sb.AppendLine( symbolName.Count.ToString() );
		} );
		this.copyTextToClipboard( sb.ToString() );
	}
	private void clipboardCopyForSheet( object sender, EventArgs e )
	{
		// Sorting happens on the clone, so the other commands keep reading SNList in its existing
		// order.
		var snList = SharedState.results.SymbolList.Clone();
		snList.SortBySymbolThenByCount();
		var sb = ClipboardTextGenerate( snList.SNList, symbolName => $"{symbolName.PowerSymbolADigit}{symbolName.PowerSymbolASign}{symbolName.PowerSymbolB}{symbolName.SelfDefSetTypeString}{symbolName.SubTypeString}", true, true );
		this.copyTextToClipboard( sb.ToString() );
	}
	/// <summary>
	/// A line is built as optional "Count:" prefix, then the formatter's text, then optionally a
	/// tab, padding and the entry's Name.
	/// </summary>
	private static StringBuilder ClipboardTextGenerate( List<SymbolName> list, Func<SymbolName, string> formatFunc, bool printName = false, bool printNumber = false )
	{
		// An empty list gives 0 (and no lines), so nothing is copied.
		var maxcount = ( list as IEnumerable<SymbolName> ).Select( t => t.Count ).DefaultIfEmpty().Max();
		var sb = new StringBuilder();
		list.ForEach( t =>
								{
									// The padding aligns names by Count: with a largest Count of
									// 12, an entry with Count 3 gets 9 spaces. It is never
									// negative because maxcount is the maximum of the same values.
									var space = string.Empty.PadRight( maxcount - t.Count );
									if( printNumber ) sb.Append( $"{t.Count}:" );
									sb.Append( formatFunc( t ) );
									if( printName ) sb.Append( $"\t{space}{t.Name}" );
									// A newline is added only if the text so far does not already
									// end with one, so a formatter or name ending in a newline
									// gives no blank line.
									sb.Append( sb.ToString().EndsWith( Environment.NewLine ) ? string.Empty : Environment.NewLine );
								} );
		return sb;
	}
	private void copyTextToClipboard( string clipboardText )
	{
		// Empty text leaves the clipboard and the status bar unchanged.
		if( clipboardText == string.Empty ) return;
		Forms.Clipboard.SetText( clipboardText );
		SharedState.mainWindow.StatusBar.SetText( LocalizedText.LocalizedString038() );
	}
} //end of sealed class SymbolCopyMenu
