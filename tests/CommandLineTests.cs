/*
 * Checks the program end to end and its command-line parser. A fixture starts a listener on
 * loopback port 4530 before any test runs, so Program.Main has something to connect to. The
 * end-to-end tests write input files into a per-instance temp folder, call Main and inspect the
 * files it writes. The parser tests call readCommandLine on space-split strings and check the
 * converts, renders, quality and resolution it returns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.FSharp.Collections;
using Xunit;

/// <summary>
/// Starts the stand-in engine listening on localhost:4530 before the program connects, and runs
/// from the tests' output folder, which holds flam4OCL.exe for the program to start.
/// </summary>
public class EngineFixture
{
    public EngineFixture()
    {
        // Moves to the test binaries' folder so the program finds its executable by relative path.
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        TcpListener listener = new TcpListener(IPAddress.Loopback, 4530);
        // Starts listening before the thread runs, so the program's early connections wait in the
        // backlog instead of being refused.
        listener.Start();
        // Runs as a background thread so the endless serve loop does not keep the test process
        // alive.
        new Thread(() => Engine.Serve(listener)) { IsBackground = true }.Start();
    }
}

public class CommandLineTests : IClassFixture<EngineFixture>
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own GUID-named folder.
    /// </summary>
    readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    string WriteInput(string name, string text)
    {
        string path = Path.Combine(folder, name);
        File.WriteAllText(path, text);
        return path;
    }

    static Tuple<FSharpList<Tuple<string, string>>, FSharpList<Tuple<string, string>>, float, Tuple<int, int>> Read(string commandLine)
    {
        return Program.readCommandLine(ListModule.OfArray(commandLine.Split(' ')));
    }

    [Fact]
    public void RenderWritesTheEnginesImageOfTheAskedSize()
    {
        string flame = WriteInput("in.flam4", "<flame name=\"a\"/>");
        string output = Path.Combine(folder, "out.png");

        Assert.Equal(0, Program.Main(new[] { "-render", flame, "-output", output, "-resolution", "32", "24", "-quality", "2" }));

        using (Image image = Image.FromFile(output))
        {
            Assert.Equal(new Size(32, 24), image.Size);
            Assert.Equal(ImageFormat.Png, image.RawFormat);
        }
    }

    [Fact]
    public void ConvertWritesTheFlameTheEngineSentBack()
    {
        string source = WriteInput("in.flam3", "<flame name=\"b\"><xform weight=\"0.5\"/></flame>");
        string target = Path.Combine(folder, "out.flam4");

        Assert.Equal(0, Program.Main(new[] { "-convert", source, target }));

        // Passes only if the engine returns the flame byte for byte.
        Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(target));
    }

    [Theory]
    [InlineData("-quality 2 -bogus 3 -quality 4 -convert a b")]
    [InlineData("-quality 2 -convert a -quality 4 -convert c d")]
    [InlineData("-quality 2 -resolution 10 -quality 4 -convert c d")]
    public void AnUnknownFlagOrShortGroupStopsParsing(string commandLine)
    {
        var read = Read(commandLine);

        Assert.Equal(2.0f, read.Item3);
        Assert.Empty(read.Item1);
        // "-resolution 10" lacks a height, so parsing stops there, and quality stays 2 and
        // resolution stays 1024×768.
        Assert.Equal(Tuple.Create(1024, 768), read.Item4);
    }

    [Fact]
    public void QualityReadsTheSameUnderAnyCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // German culture reads "1.5" with a comma separator, so a culture-dependent parse would
        // not give 1.5.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(1.5f, Read("-quality 1.5").Item3);
        }
        finally
        {
            // Restores the thread's culture so later tests on this thread parse as before.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void ConvertsComeOutReversedAndRendersPairWithOutputsInOrder()
    {
        var read = Read("-convert a b -render r1 -convert c d -output o1 -render r2 r3 -output o2 o3");

        Assert.Equal(new[] { Tuple.Create("c", "d"), Tuple.Create("a", "b") }, read.Item1.ToArray());
        Assert.Equal(new[] { Tuple.Create("r1", "o1"), Tuple.Create("r2", "o2"), Tuple.Create("r3", "o3") }, read.Item2.ToArray());
    }

    [Fact]
    public void RendersAndOutputsOfUnequalCountsThrow()
    {
        // Two renders but one output cannot be paired.
        Assert.Throws<ArgumentException>(() => Read("-render a b -output x"));
    }
}
