/*
 * Makes every element of the document an XXmlNode through its CreateElement override. Create
 * stamps new elements with a GUID, a name and identical creation and write times, CreateTopNode
 * adds a root only when none exists, and CreateCopy rebuilds a node tree taken from another
 * document. TXmlNodeType pairs a node type with a display name.
 */
using System;
using System.IO;
using System.Xml;

namespace CPPBookMark
{
    public class TXmlDoc : XmlDocument
    {
        public TXmlDoc() { }
        public TXmlDoc(String tag, String name)
        {
            CreateTopNode(tag, name);
        }
        //-------------------------------------
        //[Special attention needs to be played]
        //-------------------------------------
        public override XmlElement CreateElement(string prefix, string localName, string namespaceURI)
        {
            // XmlDocument's other CreateElement overloads and its loader go through this overload,
            // which makes the casts in Create, CreateEmpty and CreateCopy hold.
            return new XXmlNode(prefix, localName, namespaceURI, this);
        }
        public XXmlNode Create(String tag, String name)
        {
            // One timestamp is taken so that creation and last write times are equal on a new
            // node.
            String now = Now();

            XXmlNode xmlnew = (XXmlNode)CreateElement(tag);
            xmlnew.CreateGUID();
            xmlnew.SetAttribute(Attr.NAME, name);

            xmlnew.SetAttribute(Attr.CreationTimeUtc, now);
            xmlnew.SetAttribute(Attr.LastWriteTimeUtc, now);

            return xmlnew;
        }
        public XXmlNode CreateEmpty(String tag)
        {
            // Carries no id, name or timestamps, unlike Create.
            return (XXmlNode)CreateElement(tag);
        }
        //create root node as solution or project.
        public void CreateTopNode(String tag, String name)
        {
            // A document may have only one root element, so a second call keeps the existing root
            // and ignores the new tag and name.
            if (this.TopNode != null)
                return ;

            XXmlNode node = this.Create(tag, name);
            this.AppendChild(node);
        }
        public XXmlNode CreateCopy(XXmlNode nodeSrc)
        {
            // Built by this document, so the copy belongs here even when the source comes from
            // another document.
            XXmlNode nodeNew = (XXmlNode)this.CreateElement(nodeSrc.NodeTag);
            // copy all attributes from source.
            // Name, id (creationtime, createtimeutc, 
            //           lastwritetime,lastwritetimeutc)
            XmlAttributeCollection atts = nodeSrc.Attributes;
            foreach (XmlAttribute att in atts)
            {
                // Values are copied verbatim, so the copy keeps the source's id and times, and
                // FindNotOlder can match it against the source.
                nodeNew.SetAttribute(att.Name, att.Value);
            }

            // Elements are copied as XXmlNode; text, comment and whitespace children are imported.
            foreach (XmlNode childSrc in nodeSrc.ChildNodes)
            {
                XmlNode childNew = childSrc is XXmlNode ? CreateCopy((XXmlNode)childSrc) : ImportNode(childSrc, true);
                nodeNew.AppendChild(childNew);
            }
            return nodeNew;
        }
        public String Now()
        {
            DateTime now = DateTime.Now;
            // Same format as XXmlNode.Now, so both write the same text.
            return now.ToUniversalTime().ToString("R");
        }
        public XXmlNode TopNode
        {
            get { return this.DocumentElement as XXmlNode; }
        }
        public bool IsSolution
        {
            get
            {
                if (this.TopNode == null)
                    return false;
                return this.TopNode.IsSolution;
            }
        }
    }
    //--------------------------------------------------------------------------------
    public class TXmlNodeType
    {
        public TNodeType _nodeType;
        public string _sName = "";
        public TXmlNodeType(TNodeType nodeType, string name)
        {
            _nodeType = nodeType;
            _sName = name;
        }
        public override string ToString()
        {
            return _sName;
        }
        public static bool IsEqual(TNodeType nt, string snt)
        {
            // Ignores case, so IsEqual(TNodeType.Folder, "folder") is true.
            return nt.ToString().ToLower() == snt.ToLower();
        }
    }
}
