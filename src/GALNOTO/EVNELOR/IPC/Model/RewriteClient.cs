/*
 * Implements the rewrite contract by forwarding each call as a blocking gRPC request over a named
 * pipe on the local machine. The constructor builds one client through CreateClient, which opens a
 * NamedPipeChannel using RewritePipeName and ConnectionTimeout from Parameters. Every method wraps
 * its arguments in a generated request message and sends it through that shared client. Only
 * GetText returns data; the other calls discard the reply.
 */
using Grpc.Core;
using GrpcDotNetNamedPipes;
using GALNOTO.EVNELOR.IPC.Model.Generated;
using System;

namespace GALNOTO.EVNELOR.IPC.Model
{
    // the global RewriteService would hide the generated one
    using RewriteService = GALNOTO.EVNELOR.IPC.Model.Generated.RewriteService;

    public class RewriteClient : global::EVNELOR.Contract.ISyuseiContract
    {
        /// <summary>
        /// Created once in the constructor and reused by every call, so all requests travel over
        /// the same channel.
        /// </summary>
        private RewriteService.RewriteServiceClient _RewriteServiceClient;

        public RewriteClient()
        {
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

            // Synchronous call that blocks until the server replies; the reply is dropped, and a
            // failed call surfaces as an exception from gRPC to the caller.
            _RewriteServiceClient.Replace(request);
        }

        public void ActivateWindow(string filename)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.ActivateWindowRequest
            {
                Filename = filename,
            };

            _RewriteServiceClient.ActivateWindow(request);
        }

        public void SearchAndHitHilight(string searchWord, string hilightedWord)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.SearchAndHitHighlightRequest
            {
                SearchWord = searchWord,
                HighlightedWord = hilightedWord,
            };

            _RewriteServiceClient.SearchAndHitHighlight(request);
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

            _RewriteServiceClient.HitHighlight(request);

        }
        public void Search(string word)
        {
            var request = new GALNOTO.EVNELOR.IPC.Model.Generated.SearchRequest
            {
                Word = word,
            };

            _RewriteServiceClient.Search(request);
        }

        public string GetText()
        {
            // The RPC takes no arguments, so the well-known Empty message is sent.
            var request = new Google.Protobuf.WellKnownTypes.Empty();

            var reply = _RewriteServiceClient.GetText(request);
            // Only the Text field of the reply is passed back to the caller.
            return reply.Text;

        }

        public void Echo()
        {
            var request = new Google.Protobuf.WellKnownTypes.Empty();

            // Carries no data either way; it returns only once the server has answered the call.
            _RewriteServiceClient.Echo(request);
        }

        private RewriteService.RewriteServiceClient? CreateClient()
        {
            // "." selects a pipe on the local machine, and the timeout bounds how long connecting
            // to the pipe may wait.
            var channel = new NamedPipeChannel(".", Parameters.RewritePipeName, new NamedPipeChannelOptions()
            {
                ConnectionTimeout = Parameters.ConnectionTimeout
            });

            return new RewriteService.RewriteServiceClient(channel);
        }
    }

}
