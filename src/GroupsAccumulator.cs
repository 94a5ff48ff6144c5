using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Program
{
    /// <summary>
    /// A function of three arguments that returns the list of groups: SplitByFlag as a function
    /// value.
    /// </summary>
    [Serializable]
    internal class GroupsAccumulator : OptimizedClosures.FSharpFunc<FSharpList<FSharpList<string>>, FSharpList<string>, FSharpList<string>, FSharpList<FSharpList<string>>>
    {
        internal GroupsAccumulator()
        {
        }

        public override FSharpList<FSharpList<string>> Invoke(FSharpList<FSharpList<string>> result, FSharpList<string> current, FSharpList<string> lst)
        {
            return SplitByFlag(result, current, lst);
        }
    }
}
