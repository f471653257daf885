/*
 * Extends the XML element with typed access to its id, name, file path, URL and write time
 * attributes, each read as a fallback value when missing. Search helpers walk element children
 * depth-first, passing over text and comment nodes, to find a node by id, a matching node no older
 * than a source node, or the most recently written node in a subtree. Write times are stored as
 * RFC 1123 text by Now and parsed back by LastWriteTimeUtc, and IsNotOlderThan compares them for
 * FindNotOlder and FindLatest. New children are built by the owning TXmlDoc so they get an id and
 * timestamps.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace CPPBookMark
{
    public class XXmlNode : XmlElement
    {
        /// <summary>
        /// An arbitrary object attached to the node in memory; as a field rather than an attribute
        /// it is not part of OuterXml and is not saved.
        /// </summary>
        private Object _obj=null;

        /// <summary>
        /// Internal so that nodes are made through TXmlDoc.CreateElement, which passes itself as
        /// the document.
        /// </summary>
        internal XXmlNode(string prefix, string localName, string namespaceURI, TXmlDoc doc)
            : base(prefix, localName, namespaceURI, doc)
        {
        }

        public TXmlDoc OwnerDoc
        {
            get
            {
                // Null when the node belongs to a plain XmlDocument rather than a TXmlDoc.
                return this.OwnerDocument as TXmlDoc;
            }
        }
        public Object Object
        {
            get
            {
                return this._obj;
            }
            set
            {
                this._obj = value;
            }
        }
        public String NodeTag
        {
            get { return this.Name; }
        }
        public String NodeID
        {
            get
            {
                // A missing id reads as an empty string rather than null.
                String s = GetAttribute(Attr.ID);
                if (s == null || s.Length <=0)
                    return "";
                else
                    return s;
            }
        }
        public String NodeName
        {
            get
            {
                string s = GetAttribute(Attr.NAME);
                if (s ==null || s.Length <= 0)
                    return "";
                else
                    return s;
            }
            set
            {
                this.SetAttribute(Attr.NAME, value);
            }
        }
        public String DisplayName
        {
            get
            {
                // Falls back to the element's tag, so an unnamed <folder> element displays as
                // "folder".
                string s = GetAttribute(Attr.NAME);
                if (s == null || s.Length <= 0)
                    return NodeTag;
                else
                    return s;
            }
        }
        public TNodeType TNodeType
        {
            get
            {
                // Tag matching ignores case, so "Folder" and "FOLDER" both map to Folder; unknown
                // tags give None.
                if (this.NodeTag.ToLower() == "folder")
                    return TNodeType.Folder;
                if (this.NodeTag.ToLower() == "location")
                    return TNodeType.Location;
                if (this.NodeTag.ToLower() == "description")
                    return TNodeType.Description;
                if (this.NodeTag.ToLower() == (Attr.Solution).ToLower())
                    return TNodeType.Solution;
                if (this.NodeTag.ToLower() == "project")
                    return TNodeType.Project;
                else
                    return TNodeType.None;
            }
        }
        public bool IsType(TNodeType nt)
        {
            // Compares the enum member's name with the tag, ignoring case, so
            // IsType(TNodeType.Project) matches both <project> and <Project>.
            return nt.ToString().ToLower() == this.NodeTag.ToLower();
        }
        public bool IsFolder
        {
            get
            {
                return TNodeType == TNodeType.Folder;
            }
        }
        public bool IsSolution
        {
            get
            {
                return IsType(TNodeType.Solution);
            }
        }
        public void CreateGUID()
        {
            this.SetAttribute(Attr.ID, Guid.NewGuid().ToString());
        }
        public static String Now()
        {
            DateTime now = DateTime.Now;
            // The "R" pattern gives RFC 1123 text in GMT, which LastWriteTimeUtc parses back.
            return now.ToUniversalTime().ToString("R");
        }
        public void UpdateLastWriteTimeUtc()
        {
            this.SetAttribute(Attr.LastWriteTimeUtc, Now());
        }
        public DateTime LastWriteTimeUtc
        {
            get
            {
                String snow = GetAttribute(Attr.LastWriteTimeUtc);
                // A missing value yields the smallest DateTime, so a node without a write time
                // counts as older than any node that has one.
                if (snow == null || snow.Length == 0)
                    return new DateTime();
                else
                {
                    // Malformed text makes DateTime.Parse throw a FormatException.
                    return DateTime.Parse(snow);
                }
            }
        }
        public FileInfo FileInfo
        {
            get
            {
                // FileInfo and PathInfo share this attribute; FileInfo wraps it while PathInfo
                // returns the raw text.
                string s = GetAttribute(Attr.FILEINFO);
                if (s == null || s.Length == 0)
                    return null;
                else
                    return new FileInfo(s);
            }
            set
            {
                SetAttribute(Attr.FILEINFO, value.ToString());
            }
        }
        public String PathInfo
        {
            get
            {
                string s = GetAttribute(Attr.FILEINFO);
                if (s == null)
                    return "";
                else
                    return s;
            }
            set
            {
                SetAttribute(Attr.FILEINFO, value);
            }
        }
        public Uri Uri
        {
            get
            {
                // A relative or malformed value makes the Uri constructor throw a
                // UriFormatException.
                string s = GetAttribute(Attr.URL);
                if (s == null || s.Length == 0)
                    return null;
                else
                    return new Uri(s);
            }
        }
        public XXmlNode Find(String id)
        {
            // Empty ids are rejected up front, so nodes without an id never match.
            if (id == null || id.Length == 0)
                return null;

            // Preorder: a node is tested before its children, and the first match in document
            // order is returned.
            if (this.NodeID == id)
                return this;

            // Text and comment children are passed over.
            foreach (XXmlNode child in this.ChildNodes.OfType<XXmlNode>())
            {
                XXmlNode found = child.Find(id);
                if (found != null)
                    return found;
            }
            return null;
        }
        public bool IsNotOlderThan(XXmlNode nodeSrc) {
            // Example: source written at 10:00 and this node at 10:05 gives true; two nodes with
            // no write time compare equal and also give true.
            DateTime t1 = nodeSrc.LastWriteTimeUtc;
            DateTime t2 = this.LastWriteTimeUtc;
            // Ties count as true.
            return (t2 >= t1);
        }
        public XXmlNode FindNotOlder(XXmlNode nodeSrc)
        {
            // Looks up the source's id within this subtree; a match written earlier than the
            // source gives null, just as no match does.
            XXmlNode found = Find(nodeSrc.NodeID);
            if (found != null && found.IsNotOlderThan(nodeSrc))
                return found;
            return null;
        }
        /// <summary>
        /// Keeps the node with the latest write time; on equal times the later node in document
        /// order wins, because IsNotOlderThan is true on ties.
        /// </summary>
        public void FindLatest(ref XXmlNode latestNode)
        {
            if (latestNode == null || this.IsNotOlderThan(latestNode))
            {
                latestNode = this;
            }
            foreach (XXmlNode child in this.ChildNodes.OfType<XXmlNode>())
            {
                child.FindLatest(ref latestNode);
            }
        }

        public XXmlNode FindLatest()
        {
            XXmlNode latestNode = null;
            // Starts empty so the first node visited, this one, becomes the initial candidate.
            FindLatest(ref latestNode);
            return latestNode;
        }
        public XXmlNode RemoveNode()
        {
            XmlNode parent = this.ParentNode;
            // Returns the removed node; a node with no parent is returned as it is.
            if (parent != null)
                return parent.RemoveChild(this) as XXmlNode;
            else
                return this;
        }
        public XXmlNode Add(String tag, String name)
        {
            TXmlDoc doc = this.OwnerDoc;
            // Create gives the child a new GUID and equal creation and write times, and the child
            // is appended as the last one.
            XXmlNode xmlnew = doc.Create(tag, name);
            this.AppendChild(xmlnew);

            return xmlnew;
        }
        public void Save(String file)
        {
            TXmlDoc doc = this.OwnerDoc;
            if (doc != null)
            {
                // Saves the whole owning document, not only this node's subtree; without a TXmlDoc
                // owner nothing happens.
                doc.Save(file);
            }
        }
        public override string ToString()
        {
            // The outer XML includes the node's attributes and all its descendants.
            return OuterXml;
        }
    }
}
