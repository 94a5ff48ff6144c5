// Stand-in for the flam4OCL render engine, a renderer that can't be had here. It renders and
// converts nothing: a convert gets the flame back as it came, a render gets a blank image of the
// asked size in the format that the output's extension names. It serves the program's own
// TcpCommands.Command messages on 127.0.0.1:4530, one connection after another.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.FSharp.Control;
using ProtoBuf;

public static class Engine
{
    static readonly Dictionary<string, ImageFormat> Formats = new Dictionary<string, ImageFormat>(StringComparer.OrdinalIgnoreCase)
    {
        { ".png", ImageFormat.Png },
        { ".bmp", ImageFormat.Bmp },
        { ".jpg", ImageFormat.Jpeg },
        { ".gif", ImageFormat.Gif },
        { ".tif", ImageFormat.Tiff },
    };

    static readonly string[] Kinds = { "Convert", "Render", "End" };

    /// <summary>
    /// Exits at once when the port is taken, so that a copy started while one listens does no harm.
    /// </summary>
    public static int Main()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 4530);
        try
        {
            listener.Start();
        }
        catch (SocketException)
        {
            return 1;
        }
        Serve(listener);
        return 0;
    }

    public static void Serve(TcpListener listener)
    {
        while (true)
        {
            using (Socket socket = listener.AcceptSocket())
            {
                try
                {
                    while (Answer(socket))
                    {
                    }
                }
                catch (AggregateException)
                {
                    // The client went away without End: RunSynchronously hands on the socket's
                    // EndOfStreamException or IOException wrapped in an AggregateException.
                }
            }
        }
    }

    /// <summary>
    /// Answers one command; false after End, which closes the connection.
    /// </summary>
    static bool Answer(Socket socket)
    {
        MemoryStream message = new MemoryStream();
        FSharpAsync.RunSynchronously(AsyncSockets.ReceiveMessage(socket, message), null, null);
        message.Position = 0;
        TcpCommands.Command command = Serializer.Deserialize<TcpCommands.Command>(message);
        byte[] source = command.Source ?? new byte[0];
        Console.WriteLine("{0}: {1} bytes, quality {2}, {3}x{4}, {5}", Kinds[command.Kind], source.Length, command.Quality, command.Width, command.Height, command.Extension);
        if (command.Kind == TcpCommands.command.Tags.End)
        {
            return false;
        }
        MemoryStream reply = new MemoryStream();
        if (command.Kind == TcpCommands.command.Tags.Convert)
        {
            reply.Write(source, 0, source.Length);
        }
        else
        {
            ImageFormat format;
            using (Bitmap image = new Bitmap(command.Width, command.Height))
            {
                image.Save(reply, Formats.TryGetValue(command.Extension ?? "", out format) ? format : ImageFormat.Png);
            }
        }
        FSharpAsync.RunSynchronously(AsyncSockets.SendMessage(socket, reply), null, null);
        return true;
    }
}
