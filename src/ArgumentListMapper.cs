using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Program
{
    /// <summary>
    /// Maps one string list to another: the step applied to each group, which reverses it.
    /// </summary>
    [Serializable]
    internal class ArgumentListMapper : FSharpFunc<FSharpList<string>, FSharpList<string>>
    {
        internal ArgumentListMapper()
        {
        }

        public override FSharpList<string> Invoke(FSharpList<string> list)
        {
            return ListModule.Reverse(list);
        }
    }
}
