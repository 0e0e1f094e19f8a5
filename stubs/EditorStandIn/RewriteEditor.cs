// Stand-in for the editor add-in (outside the tree): serves the gRPC RewriteService on
// Parameters.RewritePipeName over a text of its own, so RewriteClient's calls act on something.
// Replace rewrites the text (underlined replacements are remembered as ranges), Search moves the
// cursor to the next hit, HitHighlight marks every hit, ActivateWindow records the file name.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GALNOTO.EVNELOR.IPC.Model;
using GALNOTO.EVNELOR.IPC.Model.Generated;
using GrpcDotNetNamedPipes;

namespace EditorStandIn
{
    public sealed class RewriteEditor : RewriteService.RewriteServiceBase
    {
        private readonly object _lock = new object();
        private string _text;

        public RewriteEditor(string text)
        {
            _text = text ?? string.Empty;
        }

        public string Text { get { lock (_lock) return _text; } }
        /// <summary>ActivateWindow で渡されたファイル名</summary>
        public string ActiveFile { get; private set; } = string.Empty;
        /// <summary>Search で移ったカーソル位置 (見つからなければ -1)</summary>
        public int Cursor { get; private set; } = -1;
        /// <summary>強調表示中の位置 (開始, 長さ)</summary>
        public List<(int start, int length)> Highlights { get; } = new List<(int, int)>();
        /// <summary>下線付きで置換した位置 (開始, 長さ)</summary>
        public List<(int start, int length)> Underlines { get; } = new List<(int, int)>();

        /// <summary>Parameters.RewritePipeName で待ち受けを始める</summary>
        public NamedPipeServer Serve()
        {
            var server = new NamedPipeServer(Parameters.RewritePipeName);
            RewriteService.BindService(server.ServiceBinder, this);
            server.Start();
            return server;
        }

        public override Task<Empty> Replace(ReplaceRequest request, ServerCallContext context)
        {
            if (string.IsNullOrEmpty(request.BeforeWord))
            {
                throw new RpcException(new Status(StatusCode.InvalidArgument, "before_word is empty"));
            }
            lock (_lock)
            {
                int pos = 0;
                while ((pos = _text.IndexOf(request.BeforeWord, pos, StringComparison.Ordinal)) >= 0)
                {
                    _text = _text.Substring(0, pos) + request.AfterWord + _text.Substring(pos + request.BeforeWord.Length);
                    if (request.AddUnderline)
                    {
                        Underlines.Add((pos, request.AfterWord.Length));
                    }
                    pos += request.AfterWord.Length;
                }
            }
            return Task.FromResult(new Empty());
        }

        public override Task<Empty> ActivateWindow(ActivateWindowRequest request, ServerCallContext context)
        {
            ActiveFile = request.Filename;
            return Task.FromResult(new Empty());
        }

        public override Task<Empty> SearchAndHitHighlight(SearchAndHitHighlightRequest request, ServerCallContext context)
        {
            Find(request.SearchWord);
            Mark(request.HighlightedWord);
            return Task.FromResult(new Empty());
        }

        public override Task<Empty> HitHighlight(HitHighlightRequest request, ServerCallContext context)
        {
            Mark(request.Word);
            return Task.FromResult(new Empty());
        }

        public override Task<Empty> Search(SearchRequest request, ServerCallContext context)
        {
            Find(request.Word);
            return Task.FromResult(new Empty());
        }

        public override Task<GetTextResponse> GetText(Empty request, ServerCallContext context)
        {
            return Task.FromResult(new GetTextResponse { Text = Text });
        }

        public override Task<Empty> Echo(Empty request, ServerCallContext context)
        {
            return Task.FromResult(new Empty());
        }

        /// <summary>カーソルの次から探し、末尾まで無ければ先頭から</summary>
        private void Find(string word)
        {
            lock (_lock)
            {
                if (string.IsNullOrEmpty(word)) { Cursor = -1; return; }
                int next = Cursor + 1 <= _text.Length ? _text.IndexOf(word, Cursor + 1, StringComparison.Ordinal) : -1;
                Cursor = next >= 0 ? next : _text.IndexOf(word, StringComparison.Ordinal);
            }
        }

        private void Mark(string word)
        {
            lock (_lock)
            {
                Highlights.Clear();
                if (string.IsNullOrEmpty(word)) return;
                for (int pos = _text.IndexOf(word, StringComparison.Ordinal); pos >= 0; pos = _text.IndexOf(word, pos + word.Length, StringComparison.Ordinal))
                {
                    Highlights.Add((pos, word.Length));
                }
            }
        }
    }
}
