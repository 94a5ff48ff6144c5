/*
 * Checks that OpenLibrary collects each variation element from an XML stream into a VariationDef.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class LoadFlam4Tests
{
    static FlameData.VariationDef[] Open(string xml)
    {
        return LoadFlam4.OpenLibrary(new MemoryStream(Encoding.UTF8.GetBytes(xml))).ToArray();
    }

    [Fact]
    public void OpenLibraryReadsEveryVariationInDocumentOrder()
    {
        var library = Open(
            "<library>" +
            "<variation name=\"linear\" params=\"\">x = tx;</variation>" +
            "<flame><xform><variation name=\"julian\" params=\" power dist\">x = power * dist;</variation></xform></flame>" +
            "</library>");

        Assert.Equal(new[] { "linear", "julian" }, library.Select(v => v.name));
        // An empty params attribute gives no parameters.
        Assert.Empty(library[0].parameters);
        Assert.Equal(new[] { "power", "dist" }, library[1].parameters);
        Assert.Equal(new[] { "x = tx;", "x = power * dist;" }, library.Select(v => v.code));
        Assert.All(library, v => Assert.False(v.kr));
    }

    [Fact]
    public void OpenLibraryOfAFileWithoutVariationsIsEmpty()
    {
        Assert.Empty(Open("<flames><flame name=\"a\"/></flames>"));
    }
}
