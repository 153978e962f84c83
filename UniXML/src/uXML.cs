/*
 * Thin wrappers over System.Xml give a document model whose calls report failure by returning
 * false, "", 0 or null instead of throwing. uXML owns one XmlDocument; its ChildNodes gives a
 * uChildNodes, whose Item calls yield uNode wrappers, and each uNode reaches its attributes
 * through uAttributeCollection and uAttribute. Each wrapper holds a public System.Xml field that
 * its creator must set before any member is used. New nodes and attributes are made through the
 * OwnerDocument of the wrapped node, so they belong to the same document.
 */
namespace UniXML
{

/// <summary>
/// Wraps one node's attribute collection; _AttributeCollection stays null until its creator sets
/// it, as uNode.Attributes does.
/// </summary>
public class uAttributeCollection
{
    public System.Xml.XmlAttributeCollection                _AttributeCollection;
    private uAttribute                                      vAttribute;


    /// <summary>
    /// The wrapper made here is replaced by each Item call before anything is returned.
    /// </summary>
    public                  uAttributeCollection()
    {
        if (this.vAttribute == null)
        {
            this.vAttribute = new uAttribute();
        }
    }

    /// <summary>
    /// Each Item call returns a new attribute wrapper. An unknown name still returns a wrapper,
    /// with a null attribute, whose Text and Name then read as "".
    /// </summary>
    public      uAttribute                                  Item(string szAtt)
    {
        // If _AttributeCollection was never set or is null, the lookup throws and this returns
        // null rather than a wrapper.
        try
        {
            this.vAttribute = new uAttribute();
            this.vAttribute._XmlAttribute = this._AttributeCollection.GetNamedItem(szAtt);
            return this.vAttribute;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;            
        }
        return null;
    }

    /// <summary>
    /// Indexes count attributes in document order from 0, so for &lt;a x="1" y="2"&gt; Item(1)
    /// wraps y.
    /// </summary>
    public      uAttribute                                  Item(int nIndex)
    {
        try
        {
            // An index out of range gives a null attribute inside the returned wrapper, not a null
            // return.
            this.vAttribute = new uAttribute();
            this.vAttribute._XmlAttribute = this._AttributeCollection.Item(nIndex);
            return this.vAttribute;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

    public      int                                         Count
    {
        get
        {
            try
            {
                // The collection is the element's own, so attributes added later with AddAttribute
                // are counted; a null collection makes this 0.
                return this._AttributeCollection.Count;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return 0;
        }
    }
}


/// <summary>
/// Every wrapper obtained from this object works on _XMLDoc itself, so changes made through uNode
/// show in xml and Save.
/// </summary>
public class uXML
{
    public System.Xml.XmlDocument                           _XMLDoc = new System.Xml.XmlDocument();

    public                  uXML()
    {
        // Both settings come before the load so the text is parsed under them: whitespace text
        // nodes are kept, and with no resolver, external DTDs and entities are not fetched.
        this._XMLDoc.PreserveWhitespace = true; 
        this._XMLDoc.XmlResolver = null;
        // Without an argument the document starts as a single empty UniMSG root element.
        string szSrc = "<UniMSG></UniMSG>";
        LoadXML(szSrc);
    }

    public                  uXML(string szXML)
    {
        this._XMLDoc.PreserveWhitespace = true;
        this._XMLDoc.XmlResolver = null;
        // The bool from LoadXML is dropped here; a caller that needs to know whether szXML parsed
        // can call LoadXML itself and check it.
        LoadXML(szXML);
    }

    ~uXML()
    {
        this._XMLDoc = null;
    }

    public      string                                      xml
    {
        get
        {
            try
            {
                // InnerXml of the document gives the whole markup, including any declaration, with
                // whitespace as preserved at load.
                return this._XMLDoc.InnerXml;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return "";
        }
    }

    /// <summary>
    /// Returns false when the text is not well-formed XML; the exception message is not passed on.
    /// </summary>
    public      bool                                        LoadXML(string szXML)
    {
        bool blRtn;
        try
        {
            this._XMLDoc.LoadXml(szXML);
            blRtn = true;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
            blRtn = false;
        }
        return blRtn;
    }

    public      bool                                        LoadFile(string szFile)
    {
        bool blRtn;
        try
        {
            this._XMLDoc.Load(szFile);
            blRtn = true;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
            blRtn = false;
        }
        return blRtn;
    }

    /// <summary>
    /// With PreserveWhitespace set, the document is written with its whitespace as held rather than
    /// re-indented.
    /// </summary>
    public      bool                                        Save(string szFile)
    {
        bool blRtn;
        try
        {
            this._XMLDoc.Save(szFile);
            blRtn = true;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
            blRtn = false;
        }
        return blRtn;
    }





    /// <summary>
    /// Lists the document's top-level nodes, which can include a declaration, comments and
    /// whitespace besides the root element, so index 0 is not always the root; Item("UniMSG") finds
    /// the root by name.
    /// </summary>
    public      uChildNodes                                 ChildNodes
    {
        get
        {
            try
            {
                uChildNodes obj = new uChildNodes();
                obj._NodeList = this._XMLDoc.ChildNodes;
                return obj;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return null;
        }
    }

}


/// <summary>
/// Wraps one attribute node; _XmlAttribute is null when a lookup found nothing, and then writes to
/// Text are dropped.
/// </summary>
public class uAttribute
{
    public System.Xml.XmlNode                               _XmlAttribute;

    public      string                                      Text
    {
        get
        {
            try
            {
                return this._XmlAttribute.Value;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return "";
        }
        set
        {
            try
            {
                this._XmlAttribute.Value = value;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
        }
    }

    public      string                                      Name
    {
        get
        {
            try
            {
                return this._XmlAttribute.Name;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return "";
        }        
    }

}


/// <summary>
/// Wraps one XmlNode, usually an element; new nodes are made from its OwnerDocument and attached
/// under it.
/// </summary>
public class uNode
{
    public System.Xml.XmlNode                               _XmlNode;

    public      string                                      Text
    {
        get
        {
            try
            {
                // Only the first child is read: for <a>x<b/>y</a> this returns "x", for
                // <a><b/></a> it returns null because an element's Value is null, and with no
                // child it throws and "" is returned.
                return this._XmlNode.FirstChild.Value;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return "";
        }
        set
        {
            try
            {
                // Sets the first child, as Text reads it; an element with no children, such as
                // one just made by AddNode(tag), gets a text node.
                if (this._XmlNode.FirstChild == null)
                    this._XmlNode.AppendChild(this._XmlNode.OwnerDocument.CreateTextNode(value));
                else
                    this._XmlNode.FirstChild.Value = value;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
        }
    }

    public      string                                      Name
    {
        get
        {
            // Unlike the other getters there is no catch here, so a wrapper holding a null node,
            // as Item gives when nothing matched, makes this throw.
            return this._XmlNode.Name;
        }
    }

    /// <summary>
    /// Builds the path from element names only: a root element b gives "/b", and c inside it gives
    /// "/b/c". Positions are not recorded, so same-named siblings share one path; a node with no
    /// parent makes the loop throw, and "" is returned.
    /// </summary>
    public      string                                      Path
    {
        get
        {
            try
            {
                string szPath = this._XmlNode.Name;
                System.Xml.XmlNode xParent = this._XmlNode.ParentNode;
                // The loop stops at the first ancestor that is not an element, normally the
                // document node.
                while (xParent.NodeType == System.Xml.XmlNodeType.Element)
                {
                    szPath = xParent.Name + "/" + szPath;
                    xParent = xParent.ParentNode;
                }
                szPath = "/" + szPath;
                return szPath;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return "";
        }
    }

    /// <summary>
    /// XmlNode.ChildNodes is a live list, so nodes added later through AddNode show up in this
    /// wrapper's Count and Item calls.
    /// </summary>
    public      uChildNodes                                 ChildNodes
    {
        get
        {
            try
            {
                uChildNodes obj = new uChildNodes();
                obj._NodeList = this._XmlNode.ChildNodes;
                return obj;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return null;
        }
    }

    public      uNode                                       AddNode(string szTag)
    {
        try
        {
            // The element is created with no namespace; a name that is not valid XML throws, and
            // null is returned.
            System.Xml.XmlNode objXmlNode = this._XmlNode.OwnerDocument.CreateNode(System.Xml.XmlNodeType.Element, szTag, "");
            this._XmlNode.AppendChild(objXmlNode);
            uNode uObj = new uNode();
            uObj._XmlNode = objXmlNode;
            return uObj;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

    /// <summary>
    /// InnerText is set before the element is appended, so the new element holds a text node with
    /// szValue, which Text then reads.
    /// </summary>
    public      uNode                                       AddNode(string szTag, string szValue)
    {
        try
        {            
            System.Xml.XmlNode objXmlNode = this._XmlNode.OwnerDocument.CreateNode(System.Xml.XmlNodeType.Element, szTag, "");
            objXmlNode.InnerText = szValue;
            this._XmlNode.AppendChild(objXmlNode);
            uNode uObj = new uNode();
            uObj._XmlNode = objXmlNode;
            return uObj;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

    /// <summary>
    /// ImportNode lets oNode come from a different uXML document, and the source node stays where
    /// it was. A null oNode makes this return null.
    /// </summary>
    public      uNode                                       AppendChild(uNode oNode)
    {
        try
        {
            // A copy is added after the existing children of this node. The wrapper returned
            // holds the copy.
            System.Xml.XmlNode objXmlNode = this._XmlNode.OwnerDocument.ImportNode(oNode._XmlNode, true);
            this._XmlNode.AppendChild(objXmlNode);
            uNode uObj = new uNode();
            uObj._XmlNode = objXmlNode;
            return uObj;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

    /// <summary>
    /// szTag is an XPath evaluated from this node, so a plain name removes only the first matching
    /// child and a path such as "b/c" removes a deeper node. It returns true whether or not a match
    /// was found; a node with no children makes Item(0) null, and false is returned.
    /// </summary>
    public      bool                                        DeleteNode(string szTag)
    {
        try
        {
            //创建临时XmlNode,用来寻找你需要删除的节点   
            System.Xml.XmlNode objXmlNode = this._XmlNode.ChildNodes.Item(0).ParentNode.SelectSingleNode(szTag);
            //如果找到，则删除                                   
            if (objXmlNode != null)
            {
                //通过它的父节点（即：temXmlNode.ParentNode）移除它自己（temXmlNode）。                                      
                objXmlNode.ParentNode.RemoveChild(objXmlNode);
            }
            return true;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
            return false;
        }
    }

    /// <summary>
    /// Elements give their own attribute collection; other node types give null, and the returned
    /// wrapper then has Count 0 and Item results of null.
    /// </summary>
    public      uAttributeCollection                        Attributes
    {
        get
        {
            try
            {
                uAttributeCollection obj = new uAttributeCollection();
                obj._AttributeCollection = this._XmlNode.Attributes;
                return obj;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }
            return null;
        }
    }

    /// <summary>
    /// Appending through the collection replaces an attribute of the same name, so calling this
    /// twice with "id" leaves one id holding the second value. A node without an attribute
    /// collection makes this return null.
    /// </summary>
    public      uAttribute                                  AddAttribute(string szTag, string szValue)
    {
        try
        {
            System.Xml.XmlAttribute objXmlAttribute = this._XmlNode.OwnerDocument.CreateAttribute(szTag);
            objXmlAttribute.InnerText = szValue;
            this._XmlNode.Attributes.Append(objXmlAttribute);
            uAttribute uObj = new uAttribute();
            uObj._XmlAttribute = objXmlAttribute;
            return uObj;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

    /// <summary>
    /// Returns true both when the attribute was removed and when it was absent; false only when the
    /// lookup fails, such as on a node without an attribute collection.
    /// </summary>
    public      bool                                        DeleteAttribute(string szTag)
    {
        try
        {
            System.Xml.XmlNode objXmlAttribute = this._XmlNode.Attributes.GetNamedItem(szTag);
            if (objXmlAttribute != null)
            {
                this._XmlNode.Attributes.RemoveNamedItem(szTag);
            }
            return true;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
            return false;
        }
    }

    /// <summary>
    /// Child nodes and attributes are copied. The renamed element takes the old element's place
    /// among its siblings.
    /// The old wrapper keeps the detached node.
    /// </summary>
    public      uNode                                       ReName(string szTag)
    {
        try
        {
            System.Xml.XmlNode objXmlNodeParent = this._XmlNode.ParentNode;
            // The new element has no namespace, even if the old one had one.
            System.Xml.XmlNode objXmlNode = this._XmlNode.OwnerDocument.CreateNode(System.Xml.XmlNodeType.Element, szTag, "");
            System.Xml.XmlNode objXmlNodeClone;
            // Children are cloned, not moved, so the old list keeps its length and the index stays
            // valid through the loop.
            for (int i = 0; i < this._XmlNode.ChildNodes.Count; i++)
            {
                objXmlNodeClone = this._XmlNode.ChildNodes.Item(i).CloneNode(true);
                objXmlNode.AppendChild(objXmlNodeClone);
            }
            if (this._XmlNode.Attributes != null)
            {
                for (int i = 0; i < this._XmlNode.Attributes.Count; i++)
                {
                    objXmlNode.Attributes.Append((System.Xml.XmlAttribute)this._XmlNode.Attributes.Item(i).CloneNode(true));
                }
            }
            // The swap comes only after copying is complete; a node with no parent throws here,
            // null is returned, and the document is left unchanged.
            objXmlNodeParent.ReplaceChild(objXmlNode, this._XmlNode);
            uNode uObj = new uNode();
            uObj._XmlNode = objXmlNode;
            return uObj;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

}


/// <summary>
/// Wraps a node list that its creator must set; until then Count reads 0 and Item returns null.
/// </summary>
public class uChildNodes
{
    public System.Xml.XmlNodeList                           _NodeList;
    private uNode                                           oNode;


    /// <summary>
    /// The wrapper made here is replaced by each Item call before anything is returned.
    /// </summary>
    public                  uChildNodes()
    {
        if (this.oNode == null)
        {
            this.oNode = new uNode();
        }
    }

    public      uNode                                       Item(string szTag)
    {
        try
        {            
            // Every Item call returns a new uNode wrapper. The lookup is an XPath query from the
            // parent of the first node. With an empty list, Item(0) is null, the call throws, and
            // null is returned. A query that finds nothing still returns a wrapper, with a null
            // node.
            this.oNode = new uNode();
            // The query runs from the node that owns the list, so on the list from
            // uXML.ChildNodes, Item("UniMSG/a") finds element a under the root.
            this.oNode._XmlNode = this._NodeList.Item(0).ParentNode.SelectSingleNode(szTag);
            return this.oNode;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

    public      uNode                                       Item(int nIndex)
    {
        try
        {
            // An index out of range gives a null node inside the returned wrapper, not a null
            // return.
            this.oNode = new uNode();
            // Indexes count every node kind, so with whitespace preserved, Item(0) of an element
            // whose markup starts with a line break before <a/> is the whitespace node, not a.
            this.oNode._XmlNode = this._NodeList.Item(nIndex);
            return this.oNode;
        }
        catch (System.Exception Excep)
        {
            string szErr = Excep.Message;
        }
        return null;
    }

    public      int                                         Count
    {
        get
        {
            try
            {
                // The count follows the live list, including nodes added or removed after this
                // wrapper was made.
                return this._NodeList.Count;
            }
            catch (System.Exception Excep)
            {
                string szErr = Excep.Message;
            }

            return 0;
        }
    }

}

}
