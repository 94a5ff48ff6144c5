using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    /// <summary>
    /// The last step of a render job: it hands the output file to AsyncSockets.ReceiveMessage,
    /// then finishes.
    /// </summary>
    internal class ReceiveRenderedFileStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Socket socket;

        public FileStream targetStream;

        internal ReceiveRenderedFileStep(Socket socket, FileStream targetStream)
        {
            this.socket = socket;
            this.targetStream = targetStream;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(AsyncSockets.ReceiveMessage(socket, targetStream), new FinishStep());
        }
    }
}
