using System;
using System.IO;
using System.Linq;
using System.Xml;
using FlameData;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

[CompilationMapping(SourceConstructFlags.Module)]
public static class LoadFlam4
{
    /// <summary>
    /// Reads a variation library: one definition per variation element anywhere in the XML, in
    /// document order, so that .code, .xml and .flam4 files all read. The params attribute holds
    /// the parameter names separated by spaces; SaveFlam4's joiner writes them with a leading
    /// space, so empty entries are dropped.
    /// </summary>
    internal static FSharpList<VariationDef> OpenLibrary(Stream stream)
    {
        XmlDocument document = new XmlDocument();
        document.Load(stream);
        return ListModule.OfSeq(document.GetElementsByTagName("variation").Cast<XmlElement>().Select(element => new VariationDef
        {
            name = element.GetAttribute("name"),
            code = element.InnerText,
            parameters = ListModule.OfArray(element.GetAttribute("params").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)),
            kr = false
        }));
    }
}
