/*
 * Command-line entry point. With no arguments it opens the editor window. Otherwise SplitByFlag
 * cuts the arguments into flag groups, ReadCommandLine turns those groups into convert pairs,
 * render/output pairs, a quality and a resolution, and Main runs the socket workflow on them
 * synchronously.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    /// <summary>
    /// Collects words into current in reverse order, and at each word starting with "-" pushes the
    /// finished group, put back in order, onto result. Example: [-render a.flam -output a.png] ends
    /// with result [[-render a.flam], []] and current [a.png -output], which the final steps turn
    /// into [[-render a.flam], [-output a.png]].
    /// </summary>
    internal static FSharpList<FSharpList<string>> SplitByFlag(FSharpList<FSharpList<string>> result, FSharpList<string> current, FSharpList<string> lst)
    {
        // TailOrNull is null only for the empty list.
        while (lst.TailOrNull != null)
        {
            string head = lst.HeadOrDefault;
            FSharpList<string> tail = lst.TailOrNull;
            // A leading dash always starts a new group, even for a negative number such as -1;
            // words before the first flag become a group with no flag.
            if (head.StartsWith("-"))
            {
                result = FSharpList<FSharpList<string>>.Cons(ListModule.Reverse(current), result);
                current = FSharpList<string>.Cons(head, FSharpList<string>.Empty);
            }
            else
            {
                current = FSharpList<string>.Cons(head, current);
            }
            lst = tail;
        }
        // Pushes the still-open last group, then restores input order.
        FSharpList<FSharpList<string>> groups = ListModule.Reverse(FSharpList<FSharpList<string>>.Cons(ListModule.Reverse(current), result));
        // Drops empty groups, such as the one pushed when the first word is a flag or when there
        // are no words.
        return ListModule.Filter(new Program.NonEmptyListFilter(), groups);
    }

    /// <summary>
    /// Consumes the groups in order and updates the accumulators. The first empty, malformed or
    /// unknown group stops the loop, and everything parsed so far is returned while later groups
    /// are ignored.
    /// </summary>
    internal static Tuple<FSharpList<Tuple<string, string>>, FSharpList<Tuple<string, string>>, float, Tuple<int, int>> ReadCommandLine(FSharpList<Tuple<string, string>> converts, FSharpList<string> renders, FSharpList<string> outputs, float quality, int width, int height, FSharpList<FSharpList<string>> groups)
    {
        while (groups.TailOrNull != null)
        {
            FSharpList<string> group = groups.HeadOrDefault;
            if (group.TailOrNull == null)
            {
                break;
            }
            string flag = group.HeadOrDefault;
            FSharpList<string> values = group.TailOrNull;
            if (string.Equals(flag, "-convert"))
            {
                // Needs at least two values; any values beyond the second are ignored.
                if (values.TailOrNull == null || values.TailOrNull.TailOrNull == null)
                {
                    break;
                }
                // Consing puts the converts in reverse of their command-line order.
                converts = FSharpList<Tuple<string, string>>.Cons(new Tuple<string, string>(values.HeadOrDefault, values.TailOrNull.HeadOrDefault), converts);
            }
            else if (string.Equals(flag, "-render"))
            {
                // -render and -output may repeat; their values are concatenated in order and later
                // paired by position.
                renders = Operators.op_Append(renders, values);
            }
            else if (string.Equals(flag, "-output"))
            {
                outputs = Operators.op_Append(outputs, values);
            }
            else if (string.Equals(flag, "-quality"))
            {
                if (values.TailOrNull == null)
                {
                    break;
                }
                // A value that does not parse as a float throws instead of stopping the loop.
                quality = float.Parse(values.HeadOrDefault, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            else if (string.Equals(flag, "-resolution"))
            {
                if (values.TailOrNull == null || values.TailOrNull.TailOrNull == null)
                {
                    break;
                }
                width = LanguagePrimitives.ParseInt32(values.HeadOrDefault);
                height = LanguagePrimitives.ParseInt32(values.TailOrNull.HeadOrDefault);
            }
            else
            {
                break;
            }
            groups = groups.Tail;
        }
        Tuple<int, int> resolution = new Tuple<int, int>(width, height);
        // List.zip pairs the nth render with the nth output and throws if the two lists differ in
        // length.
        return new Tuple<FSharpList<Tuple<string, string>>, FSharpList<Tuple<string, string>>, float, Tuple<int, int>>(converts, ListModule.Zip(renders, outputs), quality, resolution);
    }

    /// <summary>
    /// Splits the arguments into flag groups and reads them from the defaults: no converts, no
    /// renders or outputs, quality 1.0 and a resolution of 1024 x 768.
    /// </summary>
    internal static Tuple<FSharpList<Tuple<string, string>>, FSharpList<Tuple<string, string>>, float, Tuple<int, int>> readCommandLine(FSharpList<string> args)
    {
        FSharpList<FSharpList<string>> groups = SplitByFlag(FSharpList<FSharpList<string>>.Empty, FSharpList<string>.Empty, args);
        return ReadCommandLine(FSharpList<Tuple<string, string>>.Empty, FSharpList<string>.Empty, FSharpList<string>.Empty, 1.0f, 1024, 768, groups);
    }

    /// <summary>
    /// Opens the editor window. It stands apart from Main because Mono, which has no WPF, refuses
    /// to compile any method that names a WPF type, and the command-line path must still run.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void RunWindow()
    {
        Flam4GUI.MainWindow mainWindow = Flam4GUI.MainWindow.Create();
        new System.Windows.Application().Run(mainWindow);
    }

    // Note: STAThread is needed for the Windows GUI.
    [System.STAThread]
    [EntryPoint]
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            RunWindow();
            return 0;
        }
        Tuple<FSharpList<Tuple<string, string>>, FSharpList<Tuple<string, string>>, float, Tuple<int, int>> commandLine = readCommandLine(ArrayModule.ToList(args));
        Tuple<int, int> resolution = commandLine.Item4;
        FSharpList<Tuple<string, string>> renders = commandLine.Item2;
        float quality = commandLine.Item3;
        // Starts the external executable before connecting; Main does not wait for it.
        System.Diagnostics.Process.Start("flam4OCL.exe");
        FSharpAsync<Unit> workflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new Program.RenderClientWorkflow(resolution, renders, quality, commandLine.Item1));
        // Blocks until every job has finished and the socket is closed; an exception raised in the
        // workflow is rethrown here.
        FSharpAsync.RunSynchronously(workflow, null, null);
        return 0;
    }
}
