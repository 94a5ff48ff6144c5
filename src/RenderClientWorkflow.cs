/*
 * Root of the client workflow, run through Delay from Main. It creates a TCP socket and hands it
 * to ConnectSocketStep together with the parsed settings, which it only stores.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    [Serializable]
    internal class RenderClientWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Tuple<int, int> resolution;

        public FSharpList<Tuple<string, string>> renders;

        public float quality;

        public FSharpList<Tuple<string, string>> converts;

        internal RenderClientWorkflow(Tuple<int, int> resolution, FSharpList<Tuple<string, string>> renders, float quality, FSharpList<Tuple<string, string>> converts)
        {
            this.resolution = resolution;
            this.renders = renders;
            this.quality = quality;
            this.converts = converts;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            System.Net.DnsEndPoint endpoint = new DnsEndPoint("localhost", 4530);
            // Creates an IPv4 TCP socket. Using disposes it when the whole chain of jobs ends or
            // throws, in addition to the explicit close after End.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp), new ConnectSocketStep(resolution, renders, quality, converts, endpoint));
        }
    }
}
