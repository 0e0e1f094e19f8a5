/*
 * Sends a list of replacements one by one to the editor held in SharedState.syuseiService, records
 * each one as sent or failed, and turns those records into a text report or a message box. The
 * done and failed lists are never cleared, so one instance accumulates results over all its
 * ChainRewrite calls and Report covers them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVNELOR.Command
{
    /// <summary>
    /// 一括書き換え：エディタ側（SharedState.syuseiService = ISyuseiContract）へ置換を順に送り、結果を報告する。
    /// （gRPC 生成の GALNOTO.EVNELOR.IPC.Model.Generated.RewriteService とは別物）
    /// </summary>
    public sealed class RewriteService
    {
        private readonly List<string> done = new List<string>();
        private readonly List<string> failed = new List<string>();

        /// <summary>置換 1 件</summary>
        public sealed class RewriteEntry
        {
            public string From { get; private set; } = string.Empty;
            public string Label { get; private set; } = string.Empty;
            public string To { get; private set; } = string.Empty;

            /// <summary>
            /// The setters turn null into an empty string, so From, Label and To are never null and
            /// ToString needs no null checks.
            /// </summary>
            public void SetFrom( string value ) { this.From = value ?? string.Empty; }
            public void SetLabel( string value ) { this.Label = value ?? string.Empty; }
            public void SetTo( string value ) { this.To = value ?? string.Empty; }

            public override string ToString()
            {
                // Example: From 'A' and To 'B' give 'A → B'; with Label 'L' the result is 'L : A →
                // B'.
                return string.IsNullOrEmpty( this.Label ) ? this.From + " → " + this.To : this.Label + " : " + this.From + " → " + this.To;
            }
        }

        /// <summary>置換を並びの順にエディタへ送る（addUnderline は置換箇所に下線を付けるか）</summary>
        public void ChainRewrite( List<RewriteEntry> entries, bool addUnderline )
        {
            // The editor reference is read once, before the loop. When it is null, every entry is
            // recorded as failed without any call, so the report still lists each one.
            var editor = SharedState.syuseiService;
            foreach( var entry in entries )
            {
                if( editor == null )
                {
                    this.failed.Add( entry.ToString() );
                    continue;
                }
                // An exception from Replace is caught for that entry alone, so later entries are
                // still sent; the failure line carries the exception message in parentheses.
                try
                {
                    editor.Replace( entry.From, entry.To, addUnderline );
                    this.done.Add( entry.ToString() );
                }
                catch( Exception ex )
                {
                    this.failed.Add( entry + " (" + ex.Message + ")" );
                }
            }
        }

        /// <summary>結果の報告文</summary>
        public string Report()
        {
            var sb = new StringBuilder();
            sb.AppendLine( "置換しました: " + this.done.Count + " 件" );
            this.done.ForEach( l => sb.AppendLine( "  " + l ) );
            // The failed section is written only when at least one entry failed.
            if( this.failed.Any() )
            {
                sb.AppendLine( "エディタに送れませんでした: " + this.failed.Count + " 件" );
                this.failed.ForEach( l => sb.AppendLine( "  " + l ) );
            }
            return sb.ToString();
        }

        public void ShowReport()
        {
            // Shows a Warning icon if anything failed and Information otherwise; the caption is
            // empty.
            MessageBox.Show( this.Report(), string.Empty, MessageBoxButtons.OK,
                this.failed.Any() ? MessageBoxIcon.Warning : MessageBoxIcon.Information );
        }
    }
}
