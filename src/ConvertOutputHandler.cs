/*
 * Second stage of one convert job, given the open source file: it creates or truncates the target
 * file named by the pair's second item and passes both streams to SendConvertCommandStep.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class ConvertOutputHandler : FSharpFunc<FileStream, FSharpAsync<Unit>>
    {
        public Socket socket;

        public Tuple<string, string> files;

        internal ConvertOutputHandler(Socket socket, Tuple<string, string> files)
        {
            this.socket = socket;
            this.files = files;
        }

        public override FSharpAsync<Unit> Invoke(FileStream sourceStream)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new FileStream(files.Item2, FileMode.Create), new SendConvertCommandStep(socket, sourceStream));
        }
    }
}
