/*
 * Second stage of one render job, given the open input file: it creates or truncates the output
 * file named by the pair's second item and passes both streams, with the resolution and quality,
 * to SendRenderCommandStep.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class RenderOutputHandler : FSharpFunc<FileStream, FSharpAsync<Unit>>
    {
        public Tuple<int, int> resolution;

        public float quality;

        public Socket socket;

        public Tuple<string, string> files;

        internal RenderOutputHandler(Tuple<int, int> resolution, float quality, Socket socket, Tuple<string, string> files)
        {
            this.resolution = resolution;
            this.quality = quality;
            this.socket = socket;
            this.files = files;
        }

        public override FSharpAsync<Unit> Invoke(FileStream sourceStream)
        {
            // FileMode.Create overwrites an existing output file.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new FileStream(files.Item2, FileMode.Create), new SendRenderCommandStep(resolution, quality, socket, files, sourceStream));
        }
    }
}
