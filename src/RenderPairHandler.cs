/*
 * First stage of one render job: opens the input file named by the pair's first item and passes it
 * on with the settings.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class RenderPairHandler : FSharpFunc<Tuple<string, string>, FSharpAsync<Unit>>
    {
        public Tuple<int, int> resolution;

        public float quality;

        public Socket socket;

        internal RenderPairHandler(Tuple<int, int> resolution, float quality, Socket socket)
        {
            this.resolution = resolution;
            this.quality = quality;
            this.socket = socket;
        }

        public override FSharpAsync<Unit> Invoke(Tuple<string, string> files)
        {
            // FileMode.Open throws if the input file is missing, and nothing here catches it, so
            // the whole workflow fails.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new FileStream(files.Item1, FileMode.Open), new RenderOutputHandler(resolution, quality, socket, files));
        }
    }
}
