using Grpc.Core;
using GrpcDotNetNamedPipes;
using GALNOTO.EVNELOR.IPC.Model.Generated;
using System;

namespace GALNOTO.EVNELOR.IPC.Model
{
    // the global RewriteService (002) would hide the generated one
    using RewriteService = GALNOTO.EVNELOR.IPC.Model.Generated.RewriteService;

    /// <summary>
    /// Client for the text-editing application's rewrite service over a local named pipe. Every
    /// call is synchronous and blocks until the other side replies or the channel fails.
    /// </summary>
    public class RewriteClient : global::EVNELOR.Contract.ISyuseiContract
    {
        private RewriteService.RewriteServiceClient _RewriteServiceClient;

        public RewriteClient()
        {
            // The channel is created once here and reused for every call; creating the channel
            // does not itself contact the server.
            _RewriteServiceClient = CreateClient();
        }

        public void Replace(string beforeWord, string afterWord, bool addUnderline)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.ReplaceRequest
            {
                BeforeWord = beforeWord,
                AfterWord = afterWord,
                AddUnderline = addUnderline,
            };

            var client = _RewriteServiceClient as RewriteService.RewriteServiceClient;
            // The reply is discarded, so only an RpcException from the call reports that the
            // editor did not act.
            var reply = client.Replace(request);
        }

        public void ActivateWindow(string filename)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.ActivateWindowRequest
            {
                Filename = filename,
            };

            var client = _RewriteServiceClient as RewriteService.RewriteServiceClient;
            var reply = client.ActivateWindow(request);
        }

        public void SearchAndHitHilight(string searchWord, string hilightedWord)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.SearchAndHitHighlightRequest
            {
                SearchWord = searchWord,
                HighlightedWord = hilightedWord,
            };

            var client = _RewriteServiceClient as RewriteService.RewriteServiceClient;
            var reply = client.SearchAndHitHighlight(request);
        }

        /// <summary>
        /// カーソル直下の文字を強調する
        /// </summary>
        public void HitHilight(string word)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.HitHighlightRequest
            {
                Word = word,
            };

            var client = _RewriteServiceClient as RewriteService.RewriteServiceClient;
            var reply = client.HitHighlight(request);

        }
        public void Search(string word)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.SearchRequest
            {
                Word = word,
            };

            var client = _RewriteServiceClient as RewriteService.RewriteServiceClient;
            var reply = client.Search(request);
        }

        public string GetText()
        {
            var request = new Google.Protobuf.WellKnownTypes.Empty();

            var client = _RewriteServiceClient as RewriteService.RewriteServiceClient;
            var reply = client.GetText(request);
            // The method is not the editor's text unless GetText has been reached; an unreachable
            // pipe throws rather than returning empty.
            return reply.Text;

        }

        /// <summary>
        /// Used as a ping: it succeeds silently or throws when the editor is not listening.
        /// </summary>
        public void Echo()
        {
            var request = new Google.Protobuf.WellKnownTypes.Empty();

            var client = _RewriteServiceClient as RewriteService.RewriteServiceClient;
            var reply = client.Echo(request);
        }

        private RewriteService.RewriteServiceClient? CreateClient()
        {
            // "." targets a pipe on this machine only; the timeout bounds how long a call waits to
            // connect.
            var channel = new NamedPipeChannel(".", Parameters.RewritePipeName, new NamedPipeChannelOptions()
            {
                ConnectionTimeout = Parameters.ConnectionTimeout
            });

            return new RewriteService.RewriteServiceClient(channel);
        }
    }

}
