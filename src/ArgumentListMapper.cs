using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Program
{
    /// <summary>
    /// Maps one string list to another. Only its constructor is shown.
    /// </summary>
    [Serializable]
    internal class ArgumentListMapper : FSharpFunc<FSharpList<string>, FSharpList<string>>
    {
        internal ArgumentListMapper()
        {
        }
    }
}
