/*
 * Holds the named-pipe names and connection timeout for the gRPC clients; RewriteClient reads
 * RewritePipeName and ConnectionTimeout when it builds its channel.
 */
using System.Diagnostics.CodeAnalysis;

namespace GALNOTO.EVNELOR.IPC.Model
{
    [SuppressMessage("Globalization", "CA1303:文字列の指定にリテラルを引数として渡さないでください", Justification = "<保留中>")]
    public static class Parameters
    {
        public const string PipeName = "EvnelorGrpc/v1";
        public const string RewritePipeName = "RewriteGrpc/v1";
        public const int ConnectionTimeout = 1000;
    }
}
