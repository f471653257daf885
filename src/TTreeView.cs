/*
 * Shows the Manager's TXmlDoc as a TreeView with one TTreeNode per element, rebuilt from the top
 * node by Redraw, and lets the user add nodes and rearrange them by drag and drop. While dragging,
 * GetPos splits each node's row into an upper half meaning "onto this node" and a lower half
 * meaning "after this node". For the lower half, a thin hidden Button is shown as the insertion
 * line. Dropped text becomes a URL node, dropped files become Document nodes, and dragged tree
 * nodes are moved. The modified state lives in the Manager, so Show must be called before any
 * edit.
 */
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.IO;
using System;

namespace CPPBookMark
{
	/// <summary>
	/// TTreeView имеет один корневой узел.
	///	Для каждого тэга в xml создаем свой узел TNode со своим набором атрибутов
	/// </summary>
	public class TTreeView : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// ontext is the upper half of a node row, between is the lower half, and none means no
		/// node is under the cursor.
		/// </summary>
		enum  CursorPosition	: byte {none,ontext,between}
		enum  DataType			: byte {none,text,file,node};

		Manager   _manager;

		/// <summary>
		/// Index 0 is the folder icon and index 1 the document icon, in the order they are added
		/// below.
		/// </summary>
		private  System.Windows.Forms.ImageList _imageList = new System.Windows.Forms.ImageList();
		private TXmlDoc _doc  = new TXmlDoc(); // Текущий документ
		private Button _button = new Button();//used for droping effect
		//-----------------
		public TTreeView()
		{
			// A failure loading either icon skips the rest, leaving the tree without images and
			// without the insertion button.
			try
			{
				_imageList.ImageSize = new Size(16,16);
				_imageList.Images.Add(Image.FromFile(Reg.AppImagesFolder + Cons.FOLDER_ICON));
				_imageList.Images.Add(Image.FromFile(Reg.AppImagesFolder + Cons.DOCUMENT_ICON));
				
				this.ImageList = _imageList;

				_button.ClientSize = new Size(40,5);
				_button.AutoSize = false;
				_button.Text       = "...";
				_button.Visible    = false;
				this.Controls.Add(_button);
			}
			catch
			{

			}
		}
		//----------------------------------------
		bool bModified
		{ get { return _manager.bModified;}}
		//----------------------------------------
		public void SetModified()  // Флажок трхранит где-то в недрах дерева и управляет соответствующей картинкой
		{
			// Forwards to the Manager; throws a NullReferenceException if Show has not set
			// _manager yet.
			_manager.SetModified();
		}
		//----------------------------------------
		public void Show(Manager manager)
		{
			_manager  = manager;
			// Takes the document from the Manager and rebuilds the whole tree from it.
			_doc      = _manager.Doc;
			Redraw();
		}
		//**************************************************
		public void Redraw()
		{
			try 
			{
				// Only XmlException is caught and shown; the tree stays cleared when the document
				// has no top node.
				this.Nodes.Clear();	// Удаляем все узлы xml

				XXmlNode elem = _doc.TopNode; // Корневой элемент
				if(elem == null)	return;
	
				TTreeNode root = new TTreeNode(elem);// Создаем корневой узел дерева
						// отображающий корневной элемент xml документа
				this.Nodes.Add(root);// Добавляем корневой узел в дерево
				root.FixNodeImage();
				root.CreateChildren();// Дополняем узлы для всех дочерних элементов корневого
			}
			catch(XmlException e)
			{
				MessageBox.Show(e.Message);
			}
		}
		//------------------------------
		public TTreeNode ActiveNode
		{
			get 
			{
				// Falls back to the root when nothing is selected, and gives null for an empty
				// tree.
				return this.SelectedNode != null ? (TTreeNode)this.SelectedNode :this.RootNode;
			}
		}
		//------------------------------
		public TTreeNode RootNode
		{
			get
			{
				return Nodes.Count > 0 ? Nodes[0] as TTreeNode : null;
			}
		}
		//------------------------------
		public void SelectNode(string id)
		{
			// Searches from each top-level node through TTreeNode.Find, then selects and expands
			// the first match; an unknown id changes nothing.
			if(id == null  || id.Length == 0)	return;
			//------------------------------------
			foreach( TTreeNode item in this.Nodes)
			{
				TTreeNode node = item.Find(id);
				if(node != null)
				{
					this.SelectedNode = node;
					node.Expand();
					break;
				}
			}
		}
		//------------------------------
		public void SelectNode(XXmlNode node)
		{
			if(node == null)	return;
			SelectNode(node.NodeID);
		}
		//------------------------------
		public void SelectNode(TTreeNode node)
		{
			if(node == null)	return;
			SelectNode(node.NodeID);
		}
		//---------------------------------------------------------
		public TTreeNode AddNew(TTreeNode node)
		{
			try
			{
				// Узел , к которому хотим добавить новую ветвь 
				TTreeNode activenode = this.ActiveNode;

				// New nodes go under the selected node, or under the root when nothing is
				// selected; only an empty tree adds at top level.
				if(activenode != null)
					activenode.AddNew(node);// Добавляем новую сформированную ветвь 
				else 
					Nodes.Add(node);

				SetModified();
				TTreeNode parent = node.Parent as TTreeNode;
				if(parent != null)parent.Expand();

				return node;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				
			}
			return null;
		}
		//---------------------------------------------------------
		public TTreeNode AddNew(TNodeType nodetype, string sName)
		{
			return AddNew(new TTreeNode(nodetype,sName,_doc));
		}	

		//*************************************************
		public TTreeNode GetNodeUnderCursor()
		{
			System.Drawing.Point curpos=Cursor.Position;
			System.Drawing.Point curposinctrl=this.PointToClient(curpos);
			return GetNodeAt(curposinctrl) as TTreeNode;
		}
		//----------------------------------------
		CursorPosition GetPos(ref TTreeNode node)
		{
			CursorPosition res = CursorPosition.none;

			System.Drawing.Point curpos=Cursor.Position;
			System.Drawing.Point curposinctrl=this.PointToClient(curpos);
			node = GetNodeAt(curposinctrl) as TTreeNode;
			if(node == null)	return  res;
			
			System.Drawing.Rectangle boundRect = node.Bounds;
			// For bounds with Y=100 and Height=20, deltay is 10 and the ontext box spans y 100 to
			// 109, so y=105 is ontext and y=115 is between. The box is also one pixel narrower on
			// each side, so the edge columns count as between.
			int deltay    = boundRect.Height/2;
			boundRect = System.Drawing.Rectangle.FromLTRB(boundRect.X+1,boundRect.Y,boundRect.X+boundRect.Width-1,boundRect.Y+boundRect.Height-deltay);
			if(boundRect.Contains(curposinctrl))
			{
				return CursorPosition.ontext;
			}
			return CursorPosition.between;
		}
		//-----------------------------------------
		CursorPosition MoveUnderscore(ref TTreeNode node)
		{
			CursorPosition res = GetPos(ref node);

			switch(res)
			{
				case CursorPosition.between:
				{
					System.Drawing.Rectangle boundRect = node.Bounds;
					// Draws the insertion line as a 3-pixel-high button starting 5 pixels right of
					// the node near its lower edge. The selection is cleared so that only the line
					// marks the target.
					_button.Bounds     = new Rectangle(boundRect.X+5,boundRect.Y+boundRect.Height -2, boundRect.Width,3);
					_button.Visible    = true;
					this.SelectedNode  = null;
				}break;
				case CursorPosition.ontext:
				{
					_button.Visible    = false;
					this.SelectedNode  = node;
				}break;
				default:
				{
					_button.Visible    = false;
				}break;
			}//switch
			return res;
		}
		//--------------------------
		void HideUnderscore()
		{
			_button.Visible    = false;
		}


		//**************************************************
		DataType CheckDataType(DragEventArgs e)
		{
			// Checked in this order, so data offering both text and a file list is handled as
			// text.
			if(e.Data.GetDataPresent(DataFormats.Text))			return DataType.text;
			if(e.Data.GetDataPresent(DataFormats.FileDrop))		return DataType.file;
			if(e.Data.GetDataPresent(typeof(TTreeNode)))		return DataType.node;
			return  DataType.none;
		}
		//**************************************************
		void CheckDragData(DragEventArgs e)
		{
			// An empty tree, or a cursor outside every node, refuses the drop.
			if(this.Nodes.Count == 0)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			TTreeNode node=null;
			CursorPosition pos = MoveUnderscore(ref node);
			if(node == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			//-------------------------------------
			DataType dataType = CheckDataType(e);

			switch(dataType)
			{
				case DataType.text:
				case DataType.file:
				{
					// Text and files can go between any nodes, but onto a node only when it is a
					// folder.
					switch(pos)
					{
						case CursorPosition.between:
						{
							e.Effect = DragDropEffects.Copy;
						}break;
						case CursorPosition.ontext:
						{
							if(node.IsFolder)		e.Effect = DragDropEffects.Copy;
							else					e.Effect = DragDropEffects.None;

						}break;
						default:
						{
							e.Effect = DragDropEffects.None;
						}break;
					}
				}break;
				case DataType.node:
				{
					switch(pos)
					{
						case CursorPosition.between:
						{
							// For tree nodes the effect only steers the cursor shape; OnDragDrop
							// moves the node in both cases.
							e.Effect = DragDropEffects.Move;
						}break;
						case CursorPosition.ontext:
						{
						    e.Effect = DragDropEffects.Copy;
						}break;
						default:
						{
							e.Effect = DragDropEffects.None;
						}break;
					}
				}break;
				default:
				{
					e.Effect = DragDropEffects.None;
				}break;
			}//switch
		}//CheckDragData

		//********************************************
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Selects the pressed node at once; a click, a drag or the context menu selects it later anyway.
			// Mono: its mouse handler fails after a drop that cleared the selection, when the node was pressed unselected
			TreeViewHitTestInfo hit = HitTest(e.Location);
			if(e.Button != MouseButtons.Middle && (hit.Location == TreeViewHitTestLocations.Label || hit.Location == TreeViewHitTestLocations.Image))
				SelectedNode = hit.Node;
			base.OnMouseDown(e);
		}
		//------------------------------------------
		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			// Mono's e.Item is the node under the pointer once it has moved; the pressed one is selected
			TTreeNode nodeDrag = SelectedNode as TTreeNode;
			
			SelectedNode = nodeDrag;
			if(nodeDrag != null)
			{
				DoDragDrop(nodeDrag, DragDropEffects.All);	// the drop moves this node itself; Mono cannot remove a copy
			}
		}
		//------------------------------------------
		void DropNode(TTreeNode nodeDrop,CursorPosition pos,TTreeNode refNode)
		{
			// Any other position, including none, leaves the node unattached.
			switch(pos)
			{
				case CursorPosition.between:
				{
					nodeDrop.FixNodeImage();
					nodeDrop.InsertAfter(refNode);
				}break;
				case CursorPosition.ontext:
				{
					nodeDrop.FixNodeImage();
					refNode.AddNew(nodeDrop);
				}break;
			}
		}
		//------------------------------------------
		void DropURL(string s,CursorPosition pos,TTreeNode refNode)
		{
			// new Uri throws for text that is not an absolute URI, and OnDragDrop catches it and
			// shows the message. The node type is the upper-cased scheme and its name is the
			// authority part.
			Uri hlink = new Uri(s);
			TTreeNode nodeNew = new TTreeNode(hlink.Scheme.ToUpper(),hlink.Authority,_doc);
			
			nodeNew.NodeURL= hlink.AbsoluteUri;
			DropNode(nodeNew,pos,refNode);
			SetModified();
			SelectNode(nodeNew);
		}
		//------------------------------------------
		void DropFiles(string[] ss,CursorPosition pos,TTreeNode refNode)
		{
			TTreeNode nodeNew=null;
			foreach(string item in ss)
			{
				FileInfo info			= new System.IO.FileInfo(item);
				Uri hlink		= new Uri(item);
				// Each path becomes a Document node named by the file name, with its file URI as
				// URL. The last node created is selected, and an empty list selects nothing.
				nodeNew			= new TTreeNode(TNodeType.Document,info.Name,_doc);
				
				nodeNew.NodeURL	= hlink.ToString();
				DropNode(nodeNew,pos,refNode);
			}
			SetModified();
			SelectNode(nodeNew);
		}
		//------------------------------------------
		protected override void OnDragDrop(DragEventArgs e)
		{
			try
			{
				TTreeNode node=null;
				// Position and target are read again from the cursor at drop time rather than
				// taken from the last drag-over.
				CursorPosition pos = GetPos(ref node);

				DataType dataType = CheckDataType(e);

				switch(dataType)
				{
					case DataType.text:
					{
						string sText = (string)e.Data.GetData(DataFormats.Text);
						DropURL(sText,pos,node);
					}break;
					case DataType.file:
					{
						string[] sFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
						DropFiles(sFiles,pos,node);
					}break;
					case DataType.node:
					{
						TTreeNode refNode  = node;
						TTreeNode nodeDrop = e.Data.GetData(typeof(TTreeNode)) as TTreeNode;
						
						if(refNode != null && nodeDrop != null)
						{
							TTreeNode nodeDropParent=(TTreeNode)nodeDrop.Parent;
							switch(pos)
							{
								case CursorPosition.between:
								{	
									if(nodeDropParent != nodeDrop.Parent || nodeDrop.IsDescendant(refNode))
									{
										MessageBox.Show("Wrong destination folder","Wrong destination");
									}
									else
									{
										nodeDrop.RemoveNode();
										nodeDrop.InsertAfter(refNode);
										SetModified();
									}
								}break;
								case CursorPosition.ontext:
								{
									// Dropping onto itself, onto a non-folder, onto its current
									// parent, or where IsDescendant(refNode) reports true is
									// refused with a message and leaves the tree unchanged.
									if(refNode.NodeID == nodeDrop.NodeID || !refNode.IsFolder ||
										(nodeDropParent != null && nodeDropParent.NodeID == refNode.NodeID)||
										nodeDrop.IsDescendant(refNode))
									{
										MessageBox.Show("Wrong destination folder","Wrong destination");
									}
									else
									{
										nodeDrop.RemoveNode();
										refNode.AddNew(nodeDrop);
										SetModified();
									}
								}break;
							}//switch
						}

					}break;
				}//switch
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Runs even after an error, so the insertion line never stays visible.
				_button.Visible    = false;
			}
		}
		protected override void OnDragLeave(EventArgs e)
		{
			// Hides the insertion line when the drag leaves the control without dropping.
			HideUnderscore();
		}
		//------------------------------------------
		protected override void OnDragEnter(DragEventArgs e)
		{
			CheckDragData(e);
		}
		//------------------------------------------
		protected override void OnDragOver(DragEventArgs e)
		{
			// Both entering and every move re-evaluate the target, so the effect and the insertion
			// line follow the cursor.
			CheckDragData(e);
		}
	}
}
