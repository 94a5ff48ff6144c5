/*
 * Ends a convert job after the converted file has been received, with an async that completes at
 * once and returns no value.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class Program
{
    [Serializable]
    internal class CompletedAsyncStep : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal CompletedAsyncStep()
        {
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
}
