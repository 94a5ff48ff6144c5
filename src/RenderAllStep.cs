/*
 * Runs every render job in list order over the shared socket, then sends the End command, which in
 * turn closes the socket.
 */
using System;
using System.Net.Sockets;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class RenderAllStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Tuple<int, int> resolution;

        public FSharpList<Tuple<string, string>> renders;

        public float quality;

        public Socket socket;

        internal RenderAllStep(Tuple<int, int> resolution, FSharpList<Tuple<string, string>> renders, float quality, Socket socket)
        {
            this.resolution = resolution;
            this.renders = renders;
            this.quality = quality;
            this.socket = socket;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // For handles each (input, output) pair in sequence with RenderPairHandler. Delay
            // defers building SendEndCommandStep until the last render is done, and with no
            // renders End is sent at once.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Combine(ExtraTopLevelOperators.DefaultAsyncBuilder.For(renders, new RenderPairHandler(resolution, quality, socket)), ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SendEndCommandStep(socket)));
        }
    }
}
