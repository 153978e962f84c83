/*
 * Checks uXML reading by index and by path, editing text and attributes, saving to a file and
 * loading it back, and what it returns for paths and attributes that match nothing and for
 * malformed XML.
 */
using System.IO;
using Xunit;
using UniXML;

public class UniXMLTests
{
    [Fact]
    public void LoadsReadsChangesAndSavesByIndexAndPath()
    {
        uXML x = new uXML("<Root><Item a=\"1\">one</Item><Item a=\"2\">two</Item></Root>");
        uNode root = x.ChildNodes.Item(0);
        Assert.Equal("two", root.ChildNodes.Item(1).Text);
        // Item(1) is a 0-based index, while the path "Item[2]" counts from 1; both reach the
        // second Item.
        Assert.Equal("2", root.ChildNodes.Item("Item[2]").Attributes.Item("a").Text);
        root.ChildNodes.Item(0).Text = "uno";
        root.AddNode("New", "v").AddAttribute("k", "w");
        root.AddNode("Empty").Text = "set";
        string file = Path.GetTempFileName();
        Assert.True(x.Save(file));
        uXML y = new uXML();
        Assert.True(y.LoadFile(file));
        Assert.Equal("uno", y.ChildNodes.Item(0).ChildNodes.Item("Item").Text);
        Assert.Equal("w", y.ChildNodes.Item(0).ChildNodes.Item("New").Attributes.Item("k").Text);
        Assert.Equal("set", y.ChildNodes.Item(0).ChildNodes.Item("Empty").Text);
        File.Delete(file);
    }

    [Fact]
    public void PathThatMatchesNothingAndBadXml()
    {
        uXML x = new uXML("<Root><Item/></Root>");
        // A path that matches nothing still yields a node object, whose _XmlNode is null; a
        // missing attribute reads as "".
        Assert.Null(x.ChildNodes.Item(0).ChildNodes.Item("Missing")._XmlNode);
        Assert.Equal("", x.ChildNodes.Item(0).ChildNodes.Item("Item").Attributes.Item("none").Text);
        Assert.False(x.LoadXML("<Root>"));
    }
}
