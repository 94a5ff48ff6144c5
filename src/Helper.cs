using System.Xml;
using Microsoft.FSharp.Core;

[CompilationMapping(SourceConstructFlags.Module)]
public static class Helper
{
    /// <summary>
    /// The &lt;+ operator: appends the attribute to the node.
    /// </summary>
    internal static void op_LessPlus(XmlNode node, XmlAttribute attribute)
    {
        node.Attributes.Append(attribute);
    }
}
