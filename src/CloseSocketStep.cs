/*
 * Closes the socket once the End command has been sent, then finishes the whole client workflow
 * with an async that completes at once.
 */
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    internal class CloseSocketStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Socket socket;

        internal CloseSocketStep(Socket socket)
        {
            this.socket = socket;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            socket.Close();
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
}
