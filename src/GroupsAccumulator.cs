using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Program
{
    /// <summary>
    /// A function of three arguments that returns the list of groups. Only its constructor is shown
    /// here.
    /// </summary>
    [Serializable]
    internal class GroupsAccumulator : OptimizedClosures.FSharpFunc<FSharpList<FSharpList<string>>, FSharpList<string>, FSharpList<string>, FSharpList<FSharpList<string>>>
    {
        internal GroupsAccumulator()
        {
        }
    }
}
