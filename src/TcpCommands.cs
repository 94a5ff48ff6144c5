using System.IO;
using Microsoft.FSharp.Core;
using ProtoBuf;

[CompilationMapping(SourceConstructFlags.Module)]
public static class TcpCommands
{
    /// <summary>
    /// A command to the engine, as an F# union: Convert of the source stream, Render of the source
    /// stream, quality, width, height and the output's extension, or End.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class command
    {
        public static class Tags
        {
            public const int Convert = 0;
            public const int Render = 1;
            public const int End = 2;
        }

        public readonly int Tag;
        internal Stream source;
        internal float quality;
        internal int width;
        internal int height;
        internal string extension;

        internal command(int tag)
        {
            Tag = tag;
        }

        public static command NewConvert(Stream source)
        {
            return new command(Tags.Convert) { source = source };
        }

        public static command NewRender(Stream source, float quality, int width, int height, string extension)
        {
            return new command(Tags.Render) { source = source, quality = quality, width = width, height = height, extension = extension };
        }

        public static command End { get; } = new command(Tags.End);
    }

    /// <summary>
    /// The message sent for a command: its kind (one of command.Tags), the bytes read from its
    /// source stream, and the render settings.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    public class Command
    {
        [ProtoMember(1)]
        public int Kind;

        [ProtoMember(2)]
        public byte[] Source;

        [ProtoMember(3)]
        public float Quality;

        [ProtoMember(4)]
        public int Width;

        [ProtoMember(5)]
        public int Height;

        [ProtoMember(6)]
        public string Extension;

        public Command(command command)
        {
            Kind = command.Tag;
            if (command.source != null)
            {
                MemoryStream bytes = new MemoryStream();
                command.source.CopyTo(bytes);
                Source = bytes.ToArray();
            }
            Quality = command.quality;
            Width = command.width;
            Height = command.height;
            Extension = command.extension;
        }
    }
}
