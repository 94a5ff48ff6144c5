/*
 * Sends one Render command over the socket, then waits for the rendered file to be received into
 * the target stream. The command carries the source stream, the quality, the width and height, and
 * the output file's extension.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using ProtoBuf;

public static partial class Program
{
    internal class SendRenderCommandStep : FSharpFunc<FileStream, FSharpAsync<Unit>>
    {
        public Tuple<int, int> resolution;

        public float quality;

        public Socket socket;

        public Tuple<string, string> files;

        public FileStream sourceStream;

        internal SendRenderCommandStep(Tuple<int, int> resolution, float quality, Socket socket, Tuple<string, string> files, FileStream sourceStream)
        {
            this.resolution = resolution;
            this.quality = quality;
            this.socket = socket;
            this.files = files;
            this.sourceStream = sourceStream;
        }

        public override FSharpAsync<Unit> Invoke(FileStream targetStream)
        {
            MemoryStream memoryStream = new MemoryStream();
            // The extension keeps its leading dot, so out.png gives .png.
            string extension = Path.GetExtension(files.Item2);
            TcpCommands.Command command = new TcpCommands.Command(TcpCommands.command.NewRender(sourceStream, quality, resolution.Item1, resolution.Item2, extension));
            Serializer.Serialize(memoryStream, command);
            // Bind orders the send before the receive on the shared socket;
            // ReceiveRenderedFileStep writes into the output file that RenderOutputHandler
            // created.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(AsyncSockets.SendMessage(socket, memoryStream), new ReceiveRenderedFileStep(socket, targetStream));
        }
    }
}
