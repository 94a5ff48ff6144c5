/*
 * Serializes flame data for output. One function turns an affine's twelve fields into a coefs XML
 * element. Small stateless F# closure classes supply a predicate, string joiners and float-to-hex
 * formatting for list filters and folds, and FourFloatHexFormatter builds its string by folding
 * FloatBitsHexAppender over channel values.
 */
using System;
using System.Globalization;
using System.Xml;
using FlameData;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

[CompilationMapping(SourceConstructFlags.Module)]
public static class SaveFlam4
{
    /// <summary>
    /// Builds a coefs element with twelve attributes a to l, each taken from the field of the same
    /// name. Invariant culture keeps a dot as decimal separator whatever the user's locale, so 0.5
    /// is never written as "0,5".
    /// </summary>
    internal static XmlNode BuildCoefsNode(XmlDocument outputXML, Affine coefs)
    {
        // CreateNode only builds the element and does not attach it to outputXML, so the caller
        // must append the returned node. A null namespace URI leaves coefs in no namespace.
        XmlNode xmlNode = outputXML.CreateNode(XmlNodeType.Element, "coefs", null);

        XmlAttribute attrA = outputXML.CreateAttribute("a");
        attrA.Value = coefs.a.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrA);

        XmlAttribute attrB = outputXML.CreateAttribute("b");
        attrB.Value = coefs.b.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrB);

        XmlAttribute attrC = outputXML.CreateAttribute("c");
        attrC.Value = coefs.c.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrC);

        XmlAttribute attrD = outputXML.CreateAttribute("d");
        attrD.Value = coefs.d.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrD);

        XmlAttribute attrE = outputXML.CreateAttribute("e");
        attrE.Value = coefs.e.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrE);

        XmlAttribute attrF = outputXML.CreateAttribute("f");
        attrF.Value = coefs.f.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrF);

        XmlAttribute attrG = outputXML.CreateAttribute("g");
        attrG.Value = coefs.g.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrG);

        XmlAttribute attrH = outputXML.CreateAttribute("h");
        attrH.Value = coefs.h.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrH);

        XmlAttribute attrI = outputXML.CreateAttribute("i");
        attrI.Value = coefs.i.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrI);

        XmlAttribute attrJ = outputXML.CreateAttribute("j");
        attrJ.Value = coefs.j.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrJ);

        XmlAttribute attrK = outputXML.CreateAttribute("k");
        attrK.Value = coefs.k.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrK);

        XmlAttribute attrL = outputXML.CreateAttribute("l");
        attrL.Value = coefs.l.ToString(CultureInfo.InvariantCulture);
        Helper.op_LessPlus(xmlNode, attrL);

        return xmlNode;
    }

    [Serializable]
    internal class VariationNotFlaggedPredicate : FSharpFunc<VariationDef, bool>
    {
        internal VariationNotFlaggedPredicate()
        {
        }

        /// <summary>
        /// Returns true exactly when kr is false, so a filter using it keeps only definitions whose
        /// kr flag is not set.
        /// </summary>
        public override bool Invoke(VariationDef x)
        {
            return !x.kr;
        }
    }

    /// <summary>
    /// Deriving from OptimizedClosures lets F# pass both arguments in one call instead of through a
    /// partial application, and the next two classes work the same way.
    /// </summary>
    [Serializable]
    internal class SpaceSeparatedJoiner : OptimizedClosures.FSharpFunc<string, string, string>
    {
        internal SpaceSeparatedJoiner()
        {
        }

        public override string Invoke(string str, string next)
        {
            // "a" and "b" give "a b". Nothing is trimmed, so an empty str gives a leading space.
            return str + " " + next;
        }
    }

    [Serializable]
    internal class NewlineJoiner : OptimizedClosures.FSharpFunc<string, string, string>
    {
        internal NewlineJoiner()
        {
        }

        public override string Invoke(string palString, string next)
        {
            // Uses a bare "\n" rather than Environment.NewLine, so the output is the same on every
            // platform.
            return palString + "\n" + next;
        }
    }

    [Serializable]
    internal class FloatBitsHexAppender : OptimizedClosures.FSharpFunc<string, float, string>
    {
        internal FloatBitsHexAppender()
        {
        }

        public override string Invoke(string str, float channel)
        {
            // Reads the float's four bytes back as an int and writes that bit pattern in lowercase
            // hex with no padding. For example, 1f is 0x3F800000 and gives "3f800000", and 0f
            // gives "0". A negative value such as -1f gives "bf800000", because the sign bit makes
            // the int negative and Convert prints its two's-complement form.
            return str + Convert.ToString(BitConverter.ToInt32(BitConverter.GetBytes(channel), 0), 16);
        }
    }

    [Serializable]
    internal class FourFloatHexFormatter : FSharpFunc<Tuple<float, float, float, float>, string>
    {
        internal FourFloatHexFormatter()
        {
        }

        public override string Invoke(Tuple<float, float, float, float> channels)
        {
            // Folds from an empty seed over Item1, Item2 and Item3 in that order. For example,
            // (1f, 0f, 0.5f, x) gives "3f800000" + "0" + "3f000000", which is "3f80000003f000000".
            return ListModule.Fold<float, string>(
                new FloatBitsHexAppender(),
                "",
                FSharpList<float>.Cons(channels.Item1, FSharpList<float>.Cons(channels.Item2, FSharpList<float>.Cons(channels.Item3, FSharpList<float>.Empty))));
        }
    }
}
