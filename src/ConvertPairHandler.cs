/*
 * First stage of one convert job: opens the source file named by the pair's first item and passes
 * it to ConvertOutputHandler.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class ConvertPairHandler : FSharpFunc<Tuple<string, string>, FSharpAsync<Unit>>
    {
        public Socket socket;

        internal ConvertPairHandler(Socket socket)
        {
            this.socket = socket;
        }

        public override FSharpAsync<Unit> Invoke(Tuple<string, string> files)
        {
            // Using keeps the source open until the receive step has ended.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new FileStream(files.Item1, FileMode.Open), new ConvertOutputHandler(socket, files));
        }
    }
}
