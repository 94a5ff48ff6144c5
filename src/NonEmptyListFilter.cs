/*
 * Predicate that SplitByFlag uses to drop empty groups, such as the empty leading group produced
 * when the arguments begin with a flag.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Program
{
    [Serializable]
    internal class NonEmptyListFilter : Microsoft.FSharp.Core.FSharpFunc<FSharpList<string>, bool>
    {
        internal NonEmptyListFilter()
        {
        }

        public override bool Invoke(FSharpList<string> group)
        {
            return group.Length != 0;
        }
    }
}
