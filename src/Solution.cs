/*
 * Keeps the list of projects as child nodes under the top node of one TXmlDoc, which is saved to
 * Utils.SOLUTION_PATHNAME. Each project node names its own XML file through PathInfo ("<id>.txt");
 * that file is created with the project and deleted with it. The active project is tracked both in
 * _ActiveProject and, by id, in Utils.FtpActiveProjectId, so Load can restore it. Project lookups
 * go through node ids, so a node from another document resolves to this document's node. Most
 * project operations save the solution file at once, and setting bModified to true also stamps the
 * active project's last write time.
 */
using System;
using System.Linq;

namespace CPPBookMark
{
	/// <summary>
	/// Solution includes list of Projects
	/// </summary>
	internal class Solution
	{
		
		private XXmlNode _ActiveProject;
		/// <summary>
		/// Starts as an empty document with a Solution-type top node; New builds the same thing
		/// again.
		/// </summary>
		private TXmlDoc  _projects = new TXmlDoc(TNodeType.Solution.ToString(),"Solution");
		private bool     _bModified;
		private string   _sSolutionPathName = "";

		//---------------------------------------
		public Solution()
		{
		}
		//---------------------------------------
		public bool bModified
		{
			get {return _bModified;}
			// Only a true value reaches MarkProjectModified; New, Load and Save clear the flag
			// without touching timestamps.
			set 
			{ 
				_bModified = value;
				if(_bModified)
				{
					MarkProjectModified();
				}
			}
		}
		public void MarkProjectModified()
		{
			XXmlNode node = ActiveProject;
			if(node != null)	node.UpdateLastWriteTimeUtc();
		}
		public System.IO.FileInfo SolutionPath 
		{ 
			get 
			{
				// Built fresh on each read, so a changed Utils.SOLUTION_PATHNAME takes effect at
				// once.
				return new System.IO.FileInfo(Utils.SOLUTION_PATHNAME);
			}
		}
		public TXmlDoc Doc
		{
			get {return _projects;}
			set {_projects = value;}
		}
		public XXmlNode TopNode
		{
			get 
			{
				return _projects.TopNode;
			}
		}
		public System.Xml.XmlNodeList ProjectNodes
		{
			get 
			{
				// Returns null, not an empty list, when the document has no top node; IsEmpty
				// covers both cases.
				if(TopNode != null)	return TopNode.ChildNodes;
				else				return null;
			}
		}
		public bool IsEmpty
		{
			get 
			{
				return (ProjectNodes == null || ProjectNodes.Count == 0);
			}
		}
		public System.IO.FileInfo ActiveProjectFileInfo
		{
			get 
			{
				if(_ActiveProject != null)
				{
					System.IO.FileInfo fileInfo = Utils.FileInfo(_ActiveProject);		
					return new System.IO.FileInfo(fileInfo.FullName);
				}
				return null;
			}
		}
		public XXmlNode ActiveProject 
		{
			get 
			{
				return _ActiveProject;
			}
		}
		public void Clear()
		{
			New();
		}
		public void New()
		{
			_projects = new TXmlDoc(TNodeType.Solution.ToString(),"Solution");
			_ActiveProject = null;
			bModified       = false;
			_sSolutionPathName  = "";
		}
		public bool IsPathChanged
		{
			// True when the solution was never loaded or saved (the stored name is empty), or when
			// Utils.SOLUTION_PATHNAME now resolves to a different full path than the one last
			// used.
			get {return _sSolutionPathName == null || _sSolutionPathName.Length == 0 || _sSolutionPathName != SolutionPath.FullName;}
		}
		//---------------------------------------
		public void Load()
		{
			try
			{
				// A missing file is replaced by a newly saved empty solution.
				if(SolutionPath.Exists)
				{
					_sSolutionPathName = SolutionPath.FullName;
					_projects.Load(_sSolutionPathName);

					bModified = false;
				}
				else
				{
					New();
					Save();
				}
				// Restores the active project from the stored id. If that id is gone, it falls
				// back to the first project, or to null when there are none.
				_ActiveProject = TopNode.Find(Utils.FtpActiveProjectId);
				if(_ActiveProject == null)
				{
					_ActiveProject = TopNode.ChildNodes.OfType<XXmlNode>().FirstOrDefault();
				}
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
				New();
				if(!SolutionPath.Exists)	Save();	// an unreadable file is kept, and read again at the next OnPrepare
			}
		}
		//---------------------------------------
		public void Save()
		{
			try
			{
				_sSolutionPathName = SolutionPath.FullName;
				_projects.Save(_sSolutionPathName);
				bModified = false;
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
		}
		//---------------------------------------
		public void SaveModified()
		{
			if(bModified)	Save();
		}
		//---------------------------------------
		public XXmlNode ActivateProject(XXmlNode node)
		{
			// Looks the node up by id in this document instead of keeping the caller's object; a
			// null or unknown node clears the stored id to "".
			if(node == null)
			{
				_ActiveProject = null;
			}
			else
			{
				_ActiveProject = TopNode.Find(node.NodeID);
			}	
			if(_ActiveProject != null)
				Utils.FtpActiveProjectId = _ActiveProject.NodeID;
			else
				Utils.FtpActiveProjectId = "";
			//---------------------------------
			return _ActiveProject;
		}
		//---------------------------------------
		public string Now()
		{	return XXmlNode.Now();	}	
		//---------------------------------------
		public XXmlNode AddProject( string sName )
		{
			XXmlNode t = TopNode;
			if(t == null)	return null;
			string sType = TNodeType.Project.ToString();

			XXmlNode node = t.Add(sType,sName);

			string id = node.NodeID;

			// The project file name comes from the new node's id: id "abc" gives "abc.txt".
			string filename  = id + ".txt";
			node.PathInfo  = filename;
			return node;
		}
		//---------------------------------------
		public XXmlNode FindProject(XXmlNode nodeA)
		{
			if(TopNode == null) return null;
			return TopNode.Find(nodeA.NodeID);
		}
		//---------------------------------------
		public string RootName(string sName)
		{
			// Cuts at the first '(' if there is one, otherwise at the first '.': "Notes(2)" gives
			// "Notes", "a.b" gives "a", and "x.y(3)" gives "x.y".
			string root = sName;
			int ind = root.IndexOf("(");
			if(ind != -1)	root = root.Substring(0,ind);
			else
			{
				ind = root.IndexOf(".");
				if(ind != -1)	root = root.Substring(0,ind);
			}
			return root;
		}
		//-------------------------------------
		public int FindNumber(string sSearchName)
		{
			int nums = 0;
			if(TopNode == null) return nums;

			// Counts projects whose root name equals sSearchName exactly, case included; projects
			// with no name are skipped.
			foreach(XXmlNode node in ProjectNodes.OfType<XXmlNode>())
			{
				string sName = node.NodeName;
				if(sName.Length == 0)		continue;
	
				string sRootName = RootName(sName);

				bool bSearched = (sRootName == sSearchName);
				if(bSearched)	nums++;

			}
			return nums;
		}
		//----------------------------------------
		public string NewProjectName(string sValue) 
		{
			int num = FindNumber(sValue);
			// With "Notes" and "Notes(2)" already present the count is 2, so "Notes" becomes
			// "Notes(3)"; with no match the name is returned unchanged.
			if(num > 0)
			{
                sValue += "(" + (++num) + ")";
            }

            return sValue;
        }
		//----------------------------------------
		public XXmlNode CreateNewProject( string sName )
		{
			sName = NewProjectName(sName);

			XXmlNode node = AddProject(sName);

			// Each new project gets its own file holding an empty Folder-type root named "Root",
			// written before the solution is saved.
			TXmlDoc doc = new TXmlDoc(TNodeType.Folder.ToString(),"Root");
			doc.Save(Utils.FileInfo(node).FullName);

			Save();
			//-------------------
			return node;
		}
		//---------------------------------------
		public XXmlNode RenameProject( string sNewName,XXmlNode nodeA )
		{
			if(sNewName != nodeA.NodeName)	sNewName = NewProjectName(sNewName);	// its own name is no duplicate

			// If nodeA is not in this solution, nothing is renamed, the solution is still saved
			// and null is returned; a successful rename also stamps LastWriteTimeUtc.
			XXmlNode node = FindProject(nodeA);
			if(node != null)
			{
				node.SetAttribute(Attr.NAME,sNewName);
				node.SetAttribute(Attr.LastWriteTimeUtc,Now());
			}
			Save();
			return node;
		}
		//----------------------------------
		public void DeleteProject(XXmlNode nodeA)
		{
			XXmlNode node = FindProject(nodeA);
			// Only _ActiveProject is cleared. Utils.FtpActiveProjectId keeps the old id, so Load
			// falls back to the first project when it no longer finds it.
			if(node == _ActiveProject)	_ActiveProject = null;
			if(node != null)
			{
				node.RemoveNode();
				Save();
			}
			// File.Delete does not throw when the file does not exist.
			System.IO.File.Delete(Utils.FileInfo(node).FullName);
		}
		//----------------------------------
		public bool MoveProject(XXmlNode nodeFrom,XXmlNode nodeTo)
		{
			XXmlNode from = FindProject(nodeFrom);
			XXmlNode to   = FindProject(nodeTo);
			if(from == null || to == null)	return false;
			// Moving a project onto itself is refused; otherwise the project is detached,
			// reinserted directly after the target and the solution saved.
			if(from.NodeID == to.NodeID)	return false;

			XXmlNode t = TopNode;
			if(t == null)	return false;
			XXmlNode src = from.RemoveNode();
			t.InsertAfter(src,to);
			Save();
			return true;
		}
		//----------------------------------
		public void AppendProject(XXmlNode projectSrc,XXmlNode projectRef)
		{
			XXmlNode from = FindProject(projectSrc);
			XXmlNode to   = FindProject(projectRef);
			if(from == null || to == null)	return;

			XXmlNode t = TopNode;
			if(t == null)	return;
			
			TXmlDoc dFrom = new TXmlDoc();
			TXmlDoc dTo   = new TXmlDoc();
			//------------------------
			System.IO.FileInfo fileInfoFrom = Utils.FileInfo(from);
			// A project without a file contributes, or receives into, an empty document.
			if(fileInfoFrom != null && fileInfoFrom.Exists)	
			{
				dFrom.Load(fileInfoFrom.FullName);
			}
			//------------------------
			System.IO.FileInfo fileInfoTo = Utils.FileInfo(to);
			if(fileInfoTo != null && fileInfoTo.Exists)		
			{
				dTo.Load(fileInfoTo.FullName);
			}
			//------------------------
			XXmlNode nodeCopy = dTo.CreateCopy(dFrom.TopNode);
			// The whole source tree, root included, becomes one child of the target's root, while
			// the source project and its file remain. The target is renamed by joining the names:
			// target "A" and source "B" give "A_B".
			dTo.TopNode.AppendChild(nodeCopy);

			string sName  = to.NodeName + "_" + from.NodeName;
			to.NodeName   = sName;
			dTo.Save(fileInfoTo.FullName);
			Save();
		}
		//----------------------------------
		public XXmlNode FindModified(XXmlNode nodeSrc,XXmlNode nodeDst)
		{
			XXmlNode nodeLoc = nodeDst.Find(nodeSrc.NodeID);
			if(nodeLoc != null)
			{
				System.DateTime dtSrc = nodeSrc.LastWriteTimeUtc;
				System.DateTime dtLoc = nodeLoc.LastWriteTimeUtc;
				// Only a strictly later time in nodeDst counts; equal times or an id not found
				// under nodeDst give null.
				if(dtLoc>dtSrc)		return nodeLoc;
			}
			return null;
		}
	}
}
