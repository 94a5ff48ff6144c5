/*
 * Runs every convert job in list order, then every render job, all over the same connected socket.
 * The render settings are held until the converts are done and are then passed to RenderAllStep.
 */
using System;
using System.Net.Sockets;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class ConvertAllStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Tuple<int, int> resolution;

        public FSharpList<Tuple<string, string>> renders;

        public float quality;

        public FSharpList<Tuple<string, string>> converts;

        public Socket socket;

        internal ConvertAllStep(Tuple<int, int> resolution, FSharpList<Tuple<string, string>> renders, float quality, FSharpList<Tuple<string, string>> converts, Socket socket)
        {
            this.resolution = resolution;
            this.renders = renders;
            this.quality = quality;
            this.converts = converts;
            this.socket = socket;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // For runs ConvertPairHandler on each (source, target) pair in sequence. Delay keeps
            // RenderAllStep from being built until Combine reaches it after the last convert. With
            // no converts, rendering starts at once.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Combine(ExtraTopLevelOperators.DefaultAsyncBuilder.For(converts, new ConvertPairHandler(socket)), ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new RenderAllStep(resolution, renders, quality, socket)));
        }
    }
}
