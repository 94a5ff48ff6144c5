/*
 * Sends one Convert command that carries the source stream, serialized with protobuf-net into a
 * memory buffer, then waits for the reply to be received into the target file.
 */
using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using ProtoBuf;

public static partial class Program
{
    internal class SendConvertCommandStep : FSharpFunc<FileStream, FSharpAsync<Unit>>
    {
        public Socket socket;

        public FileStream sourceStream;

        internal SendConvertCommandStep(Socket socket, FileStream sourceStream)
        {
            this.socket = socket;
            this.sourceStream = sourceStream;
        }

        public override FSharpAsync<Unit> Invoke(FileStream targetStream)
        {
            MemoryStream memoryStream = new MemoryStream();
            TcpCommands.Command command = new TcpCommands.Command(TcpCommands.command.NewConvert(sourceStream));
            Serializer.Serialize(memoryStream, command);
            // Bind makes the receive start only after SendMessage completes, so request and reply
            // on the shared socket stay in step.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(AsyncSockets.SendMessage(socket, memoryStream), new ReceiveConvertedFileStep(socket, targetStream));
        }
    }
}
