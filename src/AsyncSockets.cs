using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

/// <summary>
/// The socket steps of the client's workflow. A message, each way, is a 4-byte little-endian
/// length and then that many bytes.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class AsyncSockets
{
    /// <summary>
    /// Connects through the endpoint's host and port: under Mono a connect to the DnsEndPoint
    /// itself fails.
    /// </summary>
    public static FSharpAsync<Unit> Connect(Socket socket, DnsEndPoint endpoint)
    {
        return FSharpAsync.AwaitTask(Task.Factory.FromAsync(socket.BeginConnect, socket.EndConnect, endpoint.Host, endpoint.Port, null));
    }

    /// <summary>
    /// Sends the whole content of the memory stream as one message.
    /// </summary>
    public static FSharpAsync<Unit> SendMessage(Socket socket, MemoryStream memoryStream)
    {
        byte[] body = memoryStream.ToArray();
        byte[] message = new byte[4 + body.Length];
        BitConverter.GetBytes(body.Length).CopyTo(message, 0);
        body.CopyTo(message, 4);
        return FSharpAsync.AwaitTask(new NetworkStream(socket).WriteAsync(message, 0, message.Length));
    }

    /// <summary>
    /// Receives one message and writes it to the target stream.
    /// </summary>
    public static FSharpAsync<Unit> ReceiveMessage(Socket socket, Stream targetStream)
    {
        return FSharpAsync.AwaitTask(Receive(new NetworkStream(socket), targetStream));
    }

    internal static async Task Receive(NetworkStream stream, Stream targetStream)
    {
        byte[] body = await ReadExactly(stream, BitConverter.ToInt32(await ReadExactly(stream, 4), 0));
        await targetStream.WriteAsync(body, 0, body.Length);
    }

    /// <summary>
    /// Throws EndOfStreamException when the peer closes before count bytes have come.
    /// </summary>
    internal static async Task<byte[]> ReadExactly(NetworkStream stream, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = await stream.ReadAsync(buffer, read, count - read);
            if (n == 0)
            {
                throw new EndOfStreamException();
            }
            read += n;
        }
        return buffer;
    }
}
