// Stand-in for the GrpcDotNetNamedPipes package (not served): carries unary gRPC calls (Grpc.Core.Api
// marshallers and handlers) over System.IO.Pipes. One connection per call; frames are
// [method][payload] -> [status code][detail][payload]. Streaming calls are not carried.
// Mono on Linux rejects '/' in pipe names, so names are mapped ('/' and '\' become '_').
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    public class NamedPipeChannelOptions
    {
        /// <summary>接続待ちの上限 (ミリ秒)</summary>
        public int ConnectionTimeout { get; set; } = Timeout.Infinite;
    }

    internal static class PipeWire
    {
        public static string MapName(string pipeName) => pipeName.Replace('/', '_').Replace('\\', '_');

        public static void WriteFrame(Stream stream, int code, string text, byte[] payload)
        {
            var w = new BinaryWriter(stream);
            w.Write(code);
            w.Write(text ?? string.Empty);
            w.Write(payload?.Length ?? -1);
            if (payload != null) w.Write(payload);
            w.Flush();
        }

        public static byte[] Serialize<T>(Marshaller<T> marshaller, T value)
        {
            var context = new BytesSerializationContext();
            marshaller.ContextualSerializer(value, context);
            return context.Payload;
        }

        public static T Deserialize<T>(Marshaller<T> marshaller, byte[] payload)
        {
            return marshaller.ContextualDeserializer(new BytesDeserializationContext(payload ?? new byte[0]));
        }

        private sealed class BytesSerializationContext : SerializationContext, IBufferWriter<byte>
        {
            private byte[] _buffer = new byte[256];
            private int _written;

            public byte[] Payload { get; private set; }

            public override void Complete(byte[] payload) => Payload = payload;
            public override IBufferWriter<byte> GetBufferWriter() => this;
            public override void SetPayloadLength(int payloadLength) => Ensure(payloadLength);
            public override void Complete()
            {
                Payload = new byte[_written];
                Array.Copy(_buffer, Payload, _written);
            }

            public void Advance(int count) => _written += count;
            public Memory<byte> GetMemory(int sizeHint = 0) { Ensure(Math.Max(sizeHint, 1)); return new Memory<byte>(_buffer, _written, _buffer.Length - _written); }
            public Span<byte> GetSpan(int sizeHint = 0) => GetMemory(sizeHint).Span;

            private void Ensure(int more)
            {
                if (_buffer.Length - _written < more) Array.Resize(ref _buffer, Math.Max(_buffer.Length * 2, _written + more));
            }
        }

        private sealed class BytesDeserializationContext : DeserializationContext
        {
            private readonly byte[] _payload;

            public BytesDeserializationContext(byte[] payload) { _payload = payload; }

            public override int PayloadLength => _payload.Length;
            public override byte[] PayloadAsNewBuffer() => (byte[])_payload.Clone();
            public override ReadOnlySequence<byte> PayloadAsReadOnlySequence() => new ReadOnlySequence<byte>(_payload);
        }

        public static (int code, string text, byte[] payload) ReadFrame(Stream stream)
        {
            var r = new BinaryReader(stream);
            int code = r.ReadInt32();
            string text = r.ReadString();
            int len = r.ReadInt32();
            byte[] payload = len < 0 ? null : r.ReadBytes(len);
            if (payload != null && payload.Length != len) throw new EndOfStreamException();
            return (code, text, payload);
        }
    }

    /// <summary>
    /// 名前付きパイプで単項呼び出しを送るクライアント側
    /// </summary>
    public class NamedPipeChannel : CallInvoker
    {
        private readonly string _serverName;
        private readonly string _pipeName;
        private readonly NamedPipeChannelOptions _options;

        public NamedPipeChannel(string serverName, string pipeName) : this(serverName, pipeName, new NamedPipeChannelOptions()) { }

        public NamedPipeChannel(string serverName, string pipeName, NamedPipeChannelOptions options)
        {
            _serverName = serverName;
            _pipeName = PipeWire.MapName(pipeName);
            _options = options ?? new NamedPipeChannelOptions();
        }

        /// <summary>
        /// Host and CallOptions are ignored here, so deadlines, cancellation tokens and request
        /// headers have no effect, unlike the package, which honours them.
        /// </summary>
        public override TResponse BlockingUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            byte[] body = PipeWire.Serialize(method.RequestMarshaller, request);
            (int code, string text, byte[] payload) reply;
            using (var pipe = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.InOut))
            {
                try
                {
                    pipe.Connect(_options.ConnectionTimeout);
                }
                catch (Exception e) when (e is TimeoutException || e is IOException)
                {
                    throw new RpcException(new Status(StatusCode.Unavailable, "failed to connect to all addresses", e));
                }
                try
                {
                    PipeWire.WriteFrame(pipe, 0, method.FullName, body);
                    reply = PipeWire.ReadFrame(pipe);
                }
                catch (IOException e)
                {
                    throw new RpcException(new Status(StatusCode.Unavailable, "connection lost", e));
                }
            }
            if (reply.code != (int)StatusCode.OK)
            {
                throw new RpcException(new Status((StatusCode)reply.code, reply.text));
            }
            return PipeWire.Deserialize(method.ResponseMarshaller, reply.payload);
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            var task = Task.Run(() => BlockingUnaryCall(method, host, options, request));
            // Response headers and trailers are always empty, and the dispose action does nothing,
            // so disposing the call does not cancel it as the gRPC call contract has it do.
            return new AsyncUnaryCall<TResponse>(task, Task.FromResult(new Metadata()),
                () => task.IsFaulted && task.Exception.InnerException is RpcException e ? e.Status : Status.DefaultSuccess,
                () => new Metadata(), () => { });
        }

        /// <summary>
        /// Throws here for every streaming kind, unlike the package, which carries server, client
        /// and duplex streaming calls.
        /// </summary>
        public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
            => throw new NotSupportedException("streaming calls are not carried");

        public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
            => throw new NotSupportedException("streaming calls are not carried");

        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
            => throw new NotSupportedException("streaming calls are not carried");
    }

    /// <summary>
    /// 名前付きパイプで単項呼び出しを受けるサーバー側。ServiceBinder に BindService で登録する
    /// </summary>
    public class NamedPipeServer : IDisposable
    {
        private readonly string _pipeName;
        private readonly Dictionary<string, Func<byte[], ServerCallContext, Task<(int, string, byte[])>>> _handlers =
            new Dictionary<string, Func<byte[], ServerCallContext, Task<(int, string, byte[])>>>();
        private volatile bool _running;
        private Thread _thread;

        public NamedPipeServer(string pipeName)
        {
            _pipeName = PipeWire.MapName(pipeName);
            ServiceBinder = new Binder(this);
        }

        public ServiceBinderBase ServiceBinder { get; }

        public void Start()
        {
            if (_running) return;
            _running = true;
            var ready = new ManualResetEventSlim();
            _thread = new Thread(() => Listen(ready)) { IsBackground = true, Name = "NamedPipeServer " + _pipeName };
            _thread.Start();
            ready.Wait();
        }

        private void Listen(ManualResetEventSlim ready)
        {
            while (_running)
            {
                NamedPipeServerStream pipe;
                try
                {
                    pipe = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                }
                finally
                {
                    ready.Set();
                }
                try
                {
                    pipe.WaitForConnection();
                }
                catch (Exception)
                {
                    pipe.Dispose();
                    continue;
                }
                if (!_running)
                {
                    pipe.Dispose();
                    break;
                }
                Task.Run(() => Serve(pipe));
            }
        }

        private async Task Serve(NamedPipeServerStream pipe)
        {
            using (pipe)
            {
                try
                {
                    var request = PipeWire.ReadFrame(pipe);
                    (int, string, byte[]) reply;
                    if (!_handlers.TryGetValue(request.text, out var handler))
                    {
                        reply = ((int)StatusCode.Unimplemented, "Method not found: " + request.text, null);
                    }
                    else
                    {
                        reply = await handler(request.payload, new PipeCallContext(request.text)).ConfigureAwait(false);
                    }
                    PipeWire.WriteFrame(pipe, reply.Item1, reply.Item2, reply.Item3);
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        /// <summary>待ち受けをやめる</summary>
        public void Kill()
        {
            if (!_running) return;
            _running = false;
            // unblock WaitForConnection with one last connection
            try
            {
                using (var c = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut)) { c.Connect(500); }
            }
            catch (Exception)
            {
            }
            _thread?.Join(2000);
        }

        public void Dispose() => Kill();

        private sealed class Binder : ServiceBinderBase
        {
            private readonly NamedPipeServer _server;

            public Binder(NamedPipeServer server) { _server = server; }

            public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, UnaryServerMethod<TRequest, TResponse> handler)
            {
                _server._handlers[method.FullName] = async (payload, context) =>
                {
                    try
                    {
                        var request = PipeWire.Deserialize(method.RequestMarshaller, payload);
                        var response = await handler(request, context).ConfigureAwait(false);
                        return ((int)StatusCode.OK, string.Empty, PipeWire.Serialize(method.ResponseMarshaller, response));
                    }
                    catch (RpcException e)
                    {
                        return ((int)e.StatusCode, e.Status.Detail, (byte[])null);
                    }
                    catch (Exception e)
                    {
                        return ((int)StatusCode.Unknown, "Exception was thrown by handler. " + e.Message, (byte[])null);
                    }
                };
            }
        }

        private sealed class PipeCallContext : ServerCallContext
        {
            private readonly string _method;
            private Status _status;
            private WriteOptions _writeOptions;

            public PipeCallContext(string method) { _method = method; }

            protected override string MethodCore => _method;
            protected override string HostCore => ".";
            protected override string PeerCore => "pipe";
            /// <summary>
            /// These are fixed values: the handler always sees no deadline, a token that never
            /// cancels and no request headers, whereas the package passes on the client's.
            /// </summary>
            protected override DateTime DeadlineCore => DateTime.MaxValue;
            protected override Metadata RequestHeadersCore { get; } = new Metadata();
            protected override CancellationToken CancellationTokenCore => CancellationToken.None;
            protected override Metadata ResponseTrailersCore { get; } = new Metadata();
            protected override Status StatusCore { get => _status; set => _status = value; }
            protected override WriteOptions WriteOptionsCore { get => _writeOptions; set => _writeOptions = value; }
            protected override AuthContext AuthContextCore => new AuthContext(null, new Dictionary<string, List<AuthProperty>>());
            protected override ContextPropagationToken CreatePropagationTokenCore(ContextPropagationOptions options) => throw new NotSupportedException();
            protected override Task WriteResponseHeadersAsyncCore(Metadata responseHeaders) => Task.CompletedTask;
        }
    }
}
