/*
 * Pairs each Windows Forms tree node with an XXmlNode so that edits to the visible tree are
 * mirrored into the XML document. Each structural operation updates both sides: it changes the
 * Nodes collection, then calls one of the XML helpers (BindXml, InsertBeforeXml, InsertAfterXml,
 * RemoveXmlNode) to change the XML tree in the same way. Clipboard copy serialises the XML node
 * through ToString. Paste parses that text into a separate TXmlDoc, copies it into this node's
 * owner document, builds the tree nodes recursively with CreateChildren, and then regenerates
 * GUIDs. Attribute accessors return an empty string, or do nothing, when no XML node is attached.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace CPPBookMark
{
    /// <summary>
    /// TreeNodeクラス
    /// </summary>
    public class TTreeNode: TreeNode
    {
        /// <summary>
        /// クリップボードに入れる形式の名称
        /// </summary>
        private const string _CLIPBOARD_FORMAT = "TTreeNode";
        /// <summary>
        /// フォルダのイメージインデックス
        /// </summary>
        private const int FOLDER_INDEX = 0;
        /// <summary>
        /// 文書のイメージインデックス
        /// </summary>
        private const int DOC_INDEX = 1;

        /// <summary>
        /// 対応するNodeデータ
        /// </summary>
        private XXmlNode _xmlNode;

        /// <summary>
        /// XMLノードからつくる
        /// </summary>
        /// <param name="xmlNode">対応するXMLノード</param>
        public TTreeNode(XXmlNode xmlNode)
            : base(xmlNode.GetAttribute(Attr.NAME))
        {
            // The caption comes from the NAME attribute in the base constructor call, so the XML
            // node must already exist; this constructor does not add it to any document.
            _xmlNode = xmlNode;
        }

        /// <summary>
        /// タグと名称からつくる
        /// </summary>
        /// <param name="sTag">タグ</param>
        /// <param name="sName">名称</param>
        /// <param name="doc">ドキュメント</param>
        public TTreeNode(string sTag, string sName, TXmlDoc doc)
            : base(sName)
        {
            // The new XML node stays detached unless the document is still empty, in which case it
            // becomes the root element; otherwise it needs BindXml or an insert call to join the
            // document.
            _xmlNode = doc.Create(sTag, sName);
            if (doc.DocumentElement == null)
                doc.AppendChild(_xmlNode);
        }

        /// <summary>
        /// ノードの種類と名称からつくる
        /// </summary>
        /// <param name="nodetype">ノードの種類</param>
        /// <param name="sName">名称</param>
        /// <param name="doc">ドキュメント</param>
        public TTreeNode(TNodeType nodetype, string sName, TXmlDoc doc)
            : base(sName)
        {
            // The enum member name becomes the XML tag, so the TNodeType value and the element tag
            // must keep the same spelling.
            string sTag = nodetype.ToString();
            _xmlNode = doc.Create(sTag, sName);
            if (doc.DocumentElement == null)
                doc.AppendChild(_xmlNode);
        }

        /// <summary>
        /// ノードを複製する
        /// </summary>
        /// <returns>返り値が複製されたオブジェクト</returns>
        public override object Clone()
        {
            // Memberwiseコピー
            return (MemberwiseClone());
        }

        /// <summary>
        /// ノードの種類
        /// </summary>
        public TNodeType TNodeType
        {
            // A node without an XML counterpart reports TNodeType.None, which makes IsFolder
            // false.
            get
            {
                if (_xmlNode != null)
                    return(_xmlNode.TNodeType);
                else
                    return(TNodeType.None);
            }
        }

        /// <summary>
        /// フォルダーだったらtrue
        /// </summary>
        public bool IsFolder
        {
            get
            {
                return(TNodeType == TNodeType.Folder);
            }
        }

        /// <summary>
        /// 子孫か？
        /// </summary>
        /// <param name="refNode"></param>
        /// <returns></returns>
        public bool IsDescendant(TTreeNode refNode)
        {
            // Returns true when refNode lies somewhere below this node. It walks up from refNode's
            // parent and compares NodeID values, not references, so a node matches any ancestor
            // whose ID attribute is equal to its own.
            if (this == refNode)
                return(false);
            TTreeNode parent = refNode.Parent as TTreeNode;
            while (parent != null)
            {
                if (parent.NodeID == NodeID)
                    return(true);
                parent = parent.Parent as TTreeNode;
            }
            return(false);
        }

        /// <summary>
        /// IDのノードを返す
        /// </summary>
        /// <param name="id">ＩＤ</param>
        /// <returns></returns>
        public TTreeNode Find(string id)
        {
            // Depth-first, pre-order search by the ID attribute. It returns the first match,
            // checking this node before its children in tree order, or null if nothing matches.
            if (GetAttribute(Attr.ID) == id)
                return(this);
            foreach (TTreeNode node in Nodes)
            {
                TTreeNode result = node.Find(id);
                if (result != null)
                    return(result);
            }
            return(null);
        }

        /// <summary>
        /// GUIDをつくる
        /// </summary>
        public void CreateGUID()
        {
            // With no XML node attached this does nothing, so the node simply keeps no ID.
            if (_xmlNode != null)
                _xmlNode.CreateGUID();
        }

        /// <summary>
        /// Xmlファイル上のノードを削除する
        /// </summary>
        public void RemoveXmlNode()
        {
            if (_xmlNode != null)
                _xmlNode.RemoveNode();
        }

        /// <summary>
        /// ノードを削除する
        /// </summary>
        public void RemoveNode()
        {
            // The XML node is detached first, then the tree node; MoveUp and MoveDown rely on both
            // being removed before they reinsert.
            RemoveXmlNode();
            Remove();
        }

        /// <summary>
        /// XMLをバインドする
        /// </summary>
        public void BindXml(TTreeNode node)
        {
            // Appends as the last XML child, matching Nodes.Add, which also appends at the end of
            // the tree collection.
            if (_xmlNode != null && node._xmlNode != null)
                _xmlNode.AppendChild(node._xmlNode);
        }

        /// <summary>
        /// XMLを挿入する
        /// </summary>
        /// <param name="newNode"></param>
        /// <param name="refChild"></param>
        public void InsertBeforeXml(TTreeNode newNode, TTreeNode refChild)
        {
            // The reference node must already be a child of this node's XML element, because the
            // new node is positioned relative to it.
            if (_xmlNode != null && newNode._xmlNode != null && refChild._xmlNode != null)
                _xmlNode.InsertBefore(newNode._xmlNode, refChild._xmlNode);
        }

        /// <summary>
        /// XMLを追加する
        /// </summary>
        /// <param name="newNode"></param>
        /// <param name="refChild"></param>
        public void InsertAfterXml(TTreeNode newNode, TTreeNode refChild)
        {
            if (_xmlNode != null && newNode._xmlNode != null && refChild._xmlNode != null)
                _xmlNode.InsertAfter(newNode._xmlNode, refChild._xmlNode);
        }

        /// <summary>
        /// コピーしたときに内容がおかしくなるのでGUIDを作り直す 
        /// </summary>
        public void FixGUID()
        {
            // Regenerates the GUID of this node and of every descendant, including nodes that were
            // already present, not only the pasted subtree.
            CreateGUID();
            foreach (TTreeNode node in Nodes)
                node.FixGUID();
        }

        /// <summary>
        /// Nodeの種類に応じてフォルダ・ドキュメントのアイコンを設定する
        /// </summary>
        public void FixNodeImage()
        {
            // Any non-folder, including a node with type None, gets the document icon.
            if (IsFolder)
            {
                ImageIndex = FOLDER_INDEX;
                SelectedImageIndex = FOLDER_INDEX;
            }
            else
            {
                ImageIndex = DOC_INDEX;
                SelectedImageIndex = DOC_INDEX;
            }
        }

        /// <summary>
        /// クリップボードにコピーできるか？
        /// </summary>
        /// <returns>コピー可能ならtrue</returns>
        public bool CanCopyToClipboard()
        {
            return (true);
        }

        /// <summary>
        /// クリップボードに保存する
        /// </summary>
        public void CopyToClipboard()
        {
            // The payload is the XML text of this node and its subtree, stored under the custom
            // format name so that only this class recognises it on paste.
            string data = ToString();
            Clipboard.SetData(_CLIPBOARD_FORMAT, data);
        }

        /// <summary>
        /// クリップボードからの貼り付けが可能か？
        /// </summary>
        /// <returns>貼り付け可能ならtrue</returns>
        public bool CanPasteFromClipboard()
        {
            // Pasting is allowed only into folders, and only when the clipboard holds data in this
            // class's format.
            return (IsFolder && Clipboard.ContainsData(_CLIPBOARD_FORMAT));
        }

        /// <summary>
        /// クリップボードから貼り付ける
        /// </summary>
        public void PasteFromClipboard()
        {
            if (!CanPasteFromClipboard())
                return;
            string data = (string)Clipboard.GetData(_CLIPBOARD_FORMAT);
            // The string overload parses the XML text, copies it into this document, and builds
            // the tree children for it.
            AddNode(data);
            FixGUID();
        }

        /// <summary>
        /// 上へ移動する
        /// </summary>
        public void MoveUp()
        {
            // A root node, which has no parent TTreeNode, or the first sibling cannot move, so the
            // method returns without changing anything.
            TTreeNode parent = Parent as TTreeNode;
            TTreeNode prev = PrevNode as TTreeNode;
            if (parent == null || prev == null)
                return;
            // The previous sibling's index does not change when this node is removed, because it
            // sits earlier in the list. Reinserting at that index puts this node just before it: a
            // node at index 2 with its previous sibling at 1 is removed and reinserted at 1.
            int newIndex = prev.Index;
            RemoveNode();
            parent.Nodes.Insert(newIndex, this);
            parent.InsertBeforeXml(this, prev);
        }

        /// <summary>
        /// 上へ移動できるか？
        /// </summary>
        /// <returns>移動できるならtrue</returns>
        public bool CanMoveUp()
        {
            return(PrevNode != null);
        }

        /// <summary>
        /// 下へ移動する
        /// </summary>
        public void MoveDown()
        {
            // The first line of MoveDown, which fetches the parent, is where the index arithmetic
            // for moving down begins.
            TTreeNode parent = Parent as TTreeNode;
            TTreeNode next = NextNode as TTreeNode;
            if (parent == null || next == null)
                return;
            // The index is captured before removal. Once this node is gone, the next sibling
            // shifts down by one, so inserting at the old index lands after it: with this node at
            // 2 and the next at 3, removal moves the next sibling to 2, and inserting at 3 puts
            // this node after it.
            int newIndex = next.Index;
            RemoveNode();
            parent.Nodes.Insert(newIndex, this);
            parent.InsertAfterXml(this, next);
        }

        /// <summary>
        /// 下へ移動できるか？
        /// </summary>
        /// <returns>移動できるならtrue</returns>
        public bool CanMoveDown()
        {
            return(NextNode != null);
        }

        /// <summary>
        /// 指定したノードの後ろに追加する
        /// </summary>
        /// <param name="refNode">指定したノード</param>
        public void InsertAfter(TTreeNode refNode)
        {
            TTreeNode parent = refNode.Parent as TTreeNode;
            if (parent == null)
                return;
            // Unlike MoveUp and MoveDown, this does not remove the node first, so it should be
            // called on a node that has no current parent.
            int newIndex = refNode.Index + 1;
            parent.Nodes.Insert(newIndex, this);
            parent.InsertAfterXml(this, refNode);
        }

        /// <summary>
        /// 子ノードを追加する
        /// </summary>
        /// <param name="node">追加するノード</param>
        /// <returns></returns>
        public int AddNode(TTreeNode node)
        {
            // Only the tree side is updated; use AddNew when the XML child must also be appended.
            int index = Nodes.Add(node);
            node.FixNodeImage();
            return(index);
        }

        /// <summary>
        /// 新規に追加する
        /// </summary>
        /// <param name="node">追加するノード</param>
        public int AddNew(TTreeNode node)
        {
            int index = AddNode(node);
            BindXml(node);
            return(index);
        }

        /// <summary>
        /// 文字列から子ノードを追加する
        /// </summary>
        /// <param name="fromString">StringからNode情報をつくる</param>
        public void AddNode(string fromString)
        {
            // An empty string adds nothing.
            if (fromString.Length == 0)
                return;
            try
            {
                // The parsed XML lives in a temporary document, so CreateCopy brings the top node
                // into this node's owner document before it is attached.
                TXmlDoc doc = _xmlNode.OwnerDoc;
                // The clipboard text is encoded as UTF-8, which the parser reads by default.
                byte[] sData = System.Text.Encoding.UTF8.GetBytes(fromString);
                MemoryStream stream = new MemoryStream(sData);
                TXmlDoc child = new TXmlDoc();
                child.Load(stream);
                XXmlNode childNode = doc.CreateCopy(child.TopNode);
                TTreeNode newNode = new TTreeNode(childNode);
                AddNode(newNode);
                BindXml(newNode);
                // The children are built after binding because the copied XML node already holds
                // the whole subtree, and CreateChildren mirrors it into tree nodes.
                newNode.CreateChildren();
            }
            catch(XmlException)
            {}
        }

        /// <summary>
        /// 自分のXMLnodeから子ノードを作成する
        /// </summary>
        public void CreateChildren()
        {
            if (_xmlNode == null)
                return;
            // Only XXmlNode children become tree nodes, so other XML child nodes are skipped.
            // Children are added only with AddNode because their XML already exists.
            foreach (XXmlNode node in _xmlNode.ChildNodes.OfType<XXmlNode>())
            {
                TTreeNode newNode = new TTreeNode(node);
                AddNode(newNode);
                newNode.CreateChildren();
            }
        }

        /// <summary>
        /// Attributeを設定する
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="attr">Value</param>
        public void SetAttribute(string name, string attr)
        {
            if (_xmlNode != null)
                _xmlNode.SetAttribute(name, attr);
        }

        /// <summary>
        /// Attributeを取得する
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>Value</returns>
        public string GetAttribute(string name)
        {
            // Returns an empty string, never null from this method itself, when no XML node is
            // attached.
            string value = "";
            if (_xmlNode != null)
                value = _xmlNode.GetAttribute(name);
            return(value);
        }

        /// <summary>
        /// ノードの名称
        /// </summary>
        public string NodeName
        {
            get
            {
                return(GetAttribute(Attr.NAME));
            }
            set
            {
                // Updates both the stored NAME attribute and the visible caption, keeping them in
                // step.
                SetAttribute(Attr.NAME, value);
                Text = value;
            }
        }

        /// <summary>
        /// ノードのId
        /// </summary>
        public string NodeID
        {
            get
            {
                return(GetAttribute(Attr.ID));
            }
        }

        /// <summary>
        /// ノードのURL
        /// </summary>
        public string NodeURL
        {
            get
            {
                return(GetAttribute(Attr.URL));
            }
            set
            {
                SetAttribute(Attr.URL, value);
            }
        }

        /// <summary>
        /// ノードのTag
        /// </summary>
        public string NodeTag
        {
            get
            {
                string value = "";
                if (_xmlNode != null)
                    value = _xmlNode.NodeTag;
                return(value);
            }
        }

        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This serialised XML is also what CopyToClipboard places on the clipboard.
            if (_xmlNode != null)
                return(_xmlNode.ToString());
            else
                return(base.ToString());
        }
    }
}
