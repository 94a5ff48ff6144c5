/*
 * Ends a render job after the rendered file has been received, with an async that completes at
 * once and returns no value.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    [Serializable]
    internal class FinishStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal FinishStep()
        {
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
}
