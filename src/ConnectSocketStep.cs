/*
 * Continuation that receives the newly created socket. It connects the socket to the endpoint
 * asynchronously, and only then starts the convert and render jobs over that one connection. The
 * fields carry the parsed command-line settings unchanged into ConvertAllStep.
 */
using System;
using System.Net.Sockets;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class ConnectSocketStep : FSharpFunc<Socket, FSharpAsync<Unit>>
    {
        public Tuple<int, int> resolution;

        public FSharpList<Tuple<string, string>> renders;

        public float quality;

        public FSharpList<Tuple<string, string>> converts;

        public System.Net.DnsEndPoint endpoint;

        internal ConnectSocketStep(Tuple<int, int> resolution, FSharpList<Tuple<string, string>> renders, float quality, FSharpList<Tuple<string, string>> converts, System.Net.DnsEndPoint endpoint)
        {
            this.resolution = resolution;
            this.renders = renders;
            this.quality = quality;
            this.converts = converts;
            this.endpoint = endpoint;
        }

        public override FSharpAsync<Unit> Invoke(Socket socket)
        {
            // Bind waits for AsyncSockets.Connect to finish before ConvertAllStep runs, so no
            // command is sent on an unconnected socket.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(AsyncSockets.Connect(socket, endpoint), new ConvertAllStep(resolution, renders, quality, converts, socket));
        }
    }
}
