using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    /// <summary>
    /// The last step of a convert job: it passes the target file to AsyncSockets.ReceiveMessage
    /// with the socket, and then finishes.
    /// </summary>
    internal class ReceiveConvertedFileStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Socket socket;

        public FileStream targetStream;

        internal ReceiveConvertedFileStep(Socket socket, FileStream targetStream)
        {
            this.socket = socket;
            this.targetStream = targetStream;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(AsyncSockets.ReceiveMessage(socket, targetStream), new CompletedAsyncStep());
        }
    }
}
