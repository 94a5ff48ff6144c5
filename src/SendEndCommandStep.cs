/*
 * Sends the End command after all render jobs, serialized with protobuf-net into a memory buffer,
 * and then closes the socket.
 */
using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using ProtoBuf;

public static partial class Program
{
    internal class SendEndCommandStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Socket socket;

        internal SendEndCommandStep(Socket socket)
        {
            this.socket = socket;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            MemoryStream memoryStream = new MemoryStream();
            TcpCommands.Command command = new TcpCommands.Command(TcpCommands.command.End);
            Serializer.Serialize(memoryStream, command);
            // The close runs only after SendMessage completes, so the End message is sent before
            // the connection goes down.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(AsyncSockets.SendMessage(socket, memoryStream), new CloseSocketStep(socket));
        }
    }
}
