/*
 * Keeps the open solution and its active project in memory, saves them to the local profile
 * folder, and syncs both with an FTP server through FStorage. Edits call SetModified, which arms a
 * one-shot UI timer. DoSync runs when that timer fires, or when the GUI is reactivated after about
 * an hour idle, but only if auto sync is on, work-offline is off and communication is available.
 * DoSync saves local work and pulls the remote solution. It then uploads projects that
 * FindNotOlder does not find on the server, downloads the reverse, merges downloaded nodes into
 * the local solution and re-uploads it. State changes reach the UI through the _listener event via
 * Notify.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using System.Windows.Forms;

namespace CPPBookMark
{
	public delegate void OnEventFromManager(object sender, ManagerEventArgs e);
	
	public class Manager
	{
		/// <summary>
		/// Inactivity clock tick in ms; with INACTIVITY_INTERVAL at 720 ticks the idle limit is 720
		/// × 5 s = 3600 s, one hour.
		/// </summary>
		const int TICK_INTERVAL = 5000;
		const int INACTIVITY_INTERVAL = 720;
		/// <summary>
		/// Delay after an edit before the automatic sync fires: 33000 ms is 33 s.
		/// </summary>
		const int AUTO_SYNC_INTERVAL = 33000; // in ms

		/// <summary>
		/// All UI updates flow through this event; Notify raises it synchronously on the caller's
		/// thread.
		/// </summary>
		public event OnEventFromManager _listener;

		TXmlDoc _doc = new TXmlDoc();			// a copy of current project document
		Solution _solution = new Solution();	// a copy of current solution
		/// <summary>
		/// Last solution document fetched from the server by DoSync, replaced on each sync.
		/// </summary>
		TXmlDoc _remoteSolution = new TXmlDoc();
		/// <summary>
		/// Project-level dirty flag; the public bModified also ORs in the solution's own flag.
		/// </summary>
		bool _bModified = false;

		/// <summary>
		/// _uploaded and _downloaded hold node IDs from the last sync pass and are cleared at the
		/// start of each pass.
		/// </summary>
		List<string> _uploaded = new List<string>();
		List<string> _downloaded = new List<string>();
		/// <summary>
		/// Filled by DeleteProject and read by DownloadModified so a project deleted locally is not
		/// fetched back from the server; only LoadSolution clears it.
		/// </summary>
		List<string> _deleted = new List<string>();	// keeps deleted IDs
		
		System.Windows.Forms.Timer _autoSyncTimer = new System.Windows.Forms.Timer();	// ticks on the UI thread, as the sync edits what the UI edits
		/// <summary>
		/// Elapsed runs on a thread-pool thread, so the inactivity counter it decrements is guarded
		/// by lock(this).
		/// </summary>
		System.Timers.Timer _timer = new System.Timers.Timer();
		int _inactivity_count = 0;

		public Manager()
		{
			_autoSyncTimer.Tick += new EventHandler(OnTimedEvent);
			_autoSyncTimer.Interval = AUTO_SYNC_INTERVAL;
			_autoSyncTimer.Enabled = false;
			
			_timer.Elapsed += new ElapsedEventHandler(OnTimedTick);
			_timer.Interval = TICK_INTERVAL;
			// Starts full, so a GUI activation soon after startup does not trigger a sync.
			_inactivity_count = INACTIVITY_INTERVAL;
			_timer.Enabled = true;
		}
		
		void OnTimedEvent(System.Object source, EventArgs e)
		{
			// Disabled first so the timer acts as one-shot: it fires again only after
			// AcknowledgeActivity re-arms it.
			_autoSyncTimer.Enabled = false;
			if (bModified && CanSync)
				DoSync();
		}
		
		/// <summary>
		/// Counts down one step per 5 s tick and stops at 0, which marks an hour without a call to
		/// OnGUIActivated.
		/// </summary>
		void OnTimedTick(System.Object source, System.Timers.ElapsedEventArgs e)
		{
			lock(this) {
				if (_inactivity_count > 0)
					_inactivity_count--;
			}
		}
		
		public void OnGUIActivated()
		{
			// Reads and resets the counter under the same lock as OnTimedTick; the sync runs only
			// if the count had reached 0, i.e. more than 720 ticks passed since the previous call.
			int count = 0;
			lock(this) {
				count = _inactivity_count;
				_inactivity_count = INACTIVITY_INTERVAL;
			}
			if (count == 0 && CanSync) {
				DoSync();
			}
		}
		
		/// <summary>
		/// Gate shared by the timer and GUI-activation paths; a direct DoSync call does not check
		/// it.
		/// </summary>
		bool CanSync {
			get {
				return bAutoSync && !bWorkOffline && CommunicationAvailable;
			}
		}
		
		void AcknowledgeActivity()
		{
			// Setting the interval and enabling the timer arms it for one tick AUTO_SYNC_INTERVAL
			// later; with auto sync off, edits arm nothing.
			if (bAutoSync) {
				_autoSyncTimer.Interval = AUTO_SYNC_INTERVAL;
				_autoSyncTimer.Enabled = true;
			}
		}
		
		/// <summary>
		/// An unk status counts as available; only broken, which DoSync and TryConnect set until
		/// login succeeds, blocks auto sync, as does FtpHadConnected being false.
		/// </summary>
		bool CommunicationAvailable {
			get {
				return Utils.Ftp.CheckLoginInfo()
					&& Utils.Ftp.FtpHadConnected
					&& Utils.bAlive != ConnectionStatus.broken;
			}
		}
		
		public XmlNodeList Projects { get { return _solution.ProjectNodes; } }
		public TXmlDoc Doc { get { return _doc; } }
		public TXmlDoc SolutionDoc { get { return _solution.Doc; } }
		public bool bModified { get { return _bModified || _solution.bModified; } }
		
		/// <summary>
		/// Every editing operation funnels here: it marks the project dirty, arms the auto-sync
		/// timer, calls the solution's MarkProjectModified and sends Modified to the UI.
		/// </summary>
		public void SetModified()
		{
			_bModified = true;
			AcknowledgeActivity();
			if (_bModified)
				_solution.MarkProjectModified();
			Notify(ManagerEventArgs.Act.Modified, null);
		}

		public bool bWorkOffline { get { return Utils.bWorkOffline; } set {Utils.bWorkOffline = value;} }
		public bool bAutoSync { get { return Utils.bAutoSync; } set {Utils.bAutoSync = value;} }
		
		/// <summary>
		/// The selected node is stored per project through Utils, keyed by the active project's
		/// NodeID; with no active project the getter gives "" and the setter does nothing, not even
		/// notify.
		/// </summary>
		public string SelectedNodeID {
			get {
				XXmlNode project = ActiveProject;
				if (project != null)
					return Utils.GetNodeID(project.NodeID);
				else
					return "";
			}
			set {
				XXmlNode project = ActiveProject;
				if (project != null) {
					Utils.SetNodeID(project.NodeID, value);
					Notify(ManagerEventArgs.Act.NodeSelected, null);
				}
			}
		}
		
		public void Notify(ManagerEventArgs.Act e, object node)
		{
			if (_listener != null)
				_listener(this, new ManagerEventArgs(e, node));
		} 		
		
		public void WriteStatus(string s)
		{
			Notify(ManagerEventArgs.Act.ProgressStatus, s);
		}
		
		public void WriteErrorStatus(string s)
		{
			Notify(ManagerEventArgs.Act.ErrorStatus, s);
		}
		
		/// <summary>
		/// The solution must be loaded first, since OpenProject opens the solution's active
		/// project.
		/// </summary>
		public void Load()
		{
			LoadSolution();
			OpenProject();
		}
		
		public void Save()
		{
			SaveSolution();
			SaveProject();
		}
		
		/// <summary>
		/// Forgets locally deleted IDs, since the reloaded solution becomes the baseline for the
		/// next sync.
		/// </summary>
		public void LoadSolution()
		{
			_deleted.Clear();
			_solution.SaveModified();
			_solution.Load();
			Notify(ManagerEventArgs.Act.SolutionOpened, null);
		}
		
		void PrepareProfileFolder()
		{
			// make sure profile folder does exists
			string path = Utils.WorkingFolder;
			// Profile setup in Utils runs only when the folder had to be created, not on every
			// call.
			if (!Directory.Exists(path)) {
				Directory.CreateDirectory(path);
				Utils.PrepareProfileFolder();
			}
		}
		
		/// <summary>
		/// Called at the start of each sync so a changed login is picked up before files are
		/// compared.
		/// </summary>
		public void OnPrepare()
		{
			PrepareProfileFolder();
			
			// current user may be changed to other Host or User
			// reload the solution if path changed
			if (_solution.IsPathChanged)
				Load();
		}
		
		public void SaveSolution()
		{
			_solution.Save();
		}
		
		/// <summary>
		/// If the active project has no existing file nothing is written and the dirty flag stays
		/// set.
		/// </summary>
		public void SaveProject()
		{
			try {
				FileInfo fi = _solution.ActiveProjectFileInfo;
				if (fi == null || !fi.Exists)
					return;
				if (_doc != null && _doc.TopNode != null)
					_doc.Save(fi.FullName);
				_solution.Save();	// keeps the profile's LastWriteTimeUtc stamp for the next sync
				_bModified = false;
			} catch (System.IO.IOException e) {
				Console.WriteLine(e.Message);
				throw;	// unsaved: the callers must not go on as if it were saved
			}
		}

		public void ProjectSaveModified()
		{
			if (bModified)
				SaveProject();
		}
		
		public void SaveModifiedAll()
		{
			Utils.SaveModified();
			_solution.SaveModified();
			if (bModified)
				SaveProject();
		}

		/// <summary>
		/// Saves all pending work under the current login before clearing, so edits go to the old
		/// profile's paths, then switches login and loads the new profile's solution.
		/// </summary>
		public void FtpActivateConnection(LoginInfo info)
		{
			SaveModifiedAll();
			ClearProject();
			ClearSolution();
			Utils.FtpActivate(info);
			Notify(ManagerEventArgs.Act.FtpLoginChanged, null);
			Load();
		}

		/// <summary>
		/// Same save-and-clear sequence as FtpActivateConnection, but no Load follows, so the
		/// manager is left empty.
		/// </summary>
		public void FtpDelete()
		{
			SaveModifiedAll();
			ClearProject();
			ClearSolution();
			Utils.FtpDelete();
			Notify(ManagerEventArgs.Act.FtpLoginChanged, null);
		}
		
		/// <summary>
		/// Same sequence as FtpDelete, again leaving the manager empty.
		/// </summary>
		public void FtpNew()
		{
			SaveModifiedAll();
			ClearProject();
			ClearSolution();
			Utils.FtpNew();
			Notify(ManagerEventArgs.Act.FtpLoginChanged, null);
		}
		
		/// <summary>
		/// Replaces the document with a new empty one, so a caller still holding the old Doc keeps
		/// that object.
		/// </summary>
		void ClearProject()
		{
			_doc = new TXmlDoc();
			_bModified = false;
		}
		
		void ClearSolution()
		{
			_solution.Clear();
		}
		
		/// <summary>
		/// Saves the current project, empties the document, asks the solution to activate the node
		/// and loads its file if it exists. ProjectOpened is sent even when no project results; on
		/// any exception the document stays empty and false is returned.
		/// </summary>
		public bool OpenProject(XXmlNode project)
		{
			try {
				ProjectSaveModified();
				ClearProject();
				project = _solution.ActivateProject(project);
				if ( project != null) {
					FileInfo fi = Utils.FileInfo(project);
					if (fi != null && fi.Exists ) {
						_doc.Load(fi.FullName);
						_bModified = false;
					}
				}
				Notify(ManagerEventArgs.Act.ProjectOpened, project);
				return true;
			} catch(Exception e) {
				Console.WriteLine(e.Message);
			}
			return false;
		}
		
		/// <summary>
		/// Reads a project into a fresh document without changing the active one; a missing file
		/// gives an empty document, and a load error returns the open project's Doc instead.
		/// </summary>
		public TXmlDoc LoadProject(XXmlNode project)
		{
			TXmlDoc doc = new TXmlDoc();
			try {
				if ( project != null) {
					FileInfo fi = Utils.FileInfo(project);
					if (fi != null && fi.Exists ) {
						doc.Load(fi.FullName);
					}
				}
				return doc;
			} catch(Exception e) {
				Console.WriteLine(e.Message);
			}
			return Doc;
		}
		
		public bool OpenProject()
		{
			try {
				return OpenProject(_solution.ActiveProject );
			} catch(Exception e) {
				Console.WriteLine(e.Message);
			}
			return false;
		}
		
		public XXmlNode ActiveProject {
			get {
				return _solution.ActiveProject;
			}
		}
		
		/// <summary>
		/// ProjectCreated is sent before SetModified, so the UI receives the new node before the
		/// Modified notice.
		/// </summary>
		public XXmlNode CreateNewProject()
		{
			XXmlNode node = _solution.CreateNewProject("NewProfile");
			Notify(ManagerEventArgs.Act.ProjectCreated, node);
			SetModified();
			return node;
		}
		
		public XXmlNode RenameProject(string sNewName, XXmlNode node)
		{
			XXmlNode res = _solution.RenameProject(sNewName, node);
			// Renaming the open project re-sends ProjectOpened so views showing its name refresh.
			if (res == _solution.ActiveProject) {
				Notify(ManagerEventArgs.Act.ProjectOpened, res);
			}
			SetModified();
			return res;
		}
		
		public void DeleteProject(XXmlNode v)
		{
			// Compared before the node is removed from the solution; the recorded ID keeps the
			// next sync from downloading it back and forces the solution to be re-uploaded.
			bool deleteCurrent = _solution.ActiveProject != null && v.NodeID == _solution.ActiveProject.NodeID;
			_solution.DeleteProject(v);
			_deleted.Add(v.NodeID);
			if (deleteCurrent)
				ClearProject();
			Notify(ManagerEventArgs.Act.ProjectDeleted, v);
			SetModified();
		}
		
		public void MoveProject(XXmlNode nodeFrom, XXmlNode nodeTo)
		{
			if (_solution.MoveProject(nodeFrom, nodeTo)) {
				Notify(ManagerEventArgs.Act.SolutionOpened, null);
				SetModified();
			}
		}
		
		public void AppendProject(XXmlNode nodeFrom, XXmlNode nodeTo)
		{
			// Whether the open project must be reopened to show the appended content is decided
			// from the target's ID before the merge.
			bool reloadProfile = (_solution.ActiveProject != null && nodeTo.NodeID == _solution.ActiveProject.NodeID);
			ProjectSaveModified();	// the merge reads the files, and reopening would write the old copy over it

			_solution.AppendProject(nodeFrom, nodeTo);
			if (reloadProfile)
				OpenProject();
			Notify(ManagerEventArgs.Act.SolutionOpened, null);
			SetModified();
		}
		
		/// <summary>
		/// Hands the string to the shell via Process.Start, so a URL or file path opens in its
		/// default handler; null or blank input is ignored and errors are shown in a message box.
		/// </summary>
		public void Play(string sURL)
		{
			try {
				if (sURL == null || sURL.Trim().Length == 0)
					return;
				Process.Start(sURL);
			} catch(Exception x) {
				MessageBox.Show(x.Message);
			}
		}
		
		public void Play(XXmlNode node)
		{
			// Folders and nodes without a Uri have nothing to open.
			if (node == null || node.Uri == null || node.IsFolder)
				return;
			Play(node.Uri.ToString());
		}
		
		bool CheckLoginInfo()
		{
			if (!Utils.Ftp.CheckLoginInfo()) {
				WriteErrorStatus(Utils.Ftp.errorString);
				return false;
			}
			return true;
		}
		
		void ShowServerReply(FStorage storage)
		{
		}
		
		/// <summary>
		/// Uploads every local project node for which RemoteTopNode.FindNotOlder returns null,
		/// recording each uploaded ID in _uploaded.
		/// </summary>
		void UploadModified(FStorage storage, XXmlNode TopNode, XXmlNode RemoteTopNode)
		{
			_uploaded.Clear();

			XXmlNode found;
			foreach(XXmlNode node in TopNode.OfType<XXmlNode>()) {
				found = RemoteTopNode.FindNotOlder(node);
				if (found == null) {
					WriteStatus("Uploading '"+node.NodeName+"'");
					storage.Upload(node);
					_uploaded.Add(node.NodeID);
					Console.WriteLine("Upload "+node.NodeName);
				}
			}
		}

		/// <summary>
		/// Mirror of UploadModified for remote nodes, skipping IDs deleted locally since the last
		/// solution load so a deletion is not undone; DoSync later merges the downloaded IDs into
		/// the local solution.
		/// </summary>
		void DownloadModified(FStorage storage, XXmlNode TopNode, XXmlNode RemoteTopNode)
		{
			_downloaded.Clear();

			XXmlNode found;
			foreach(XXmlNode node in RemoteTopNode.OfType<XXmlNode>()) {
				if (_deleted.IndexOf(node.NodeID) < 0) {
					found = TopNode.FindNotOlder(node);
					if (found == null) {
						WriteStatus("Downloading '"+node.NodeName+"'");
						storage.Download(node);
						_downloaded.Add(node.NodeID);
						Console.WriteLine("Download "+node.NodeName);
					}
				}
			}
		}

		/// <summary>
		/// Used when the server has no solution yet: pushes every project node and then the
		/// solution file itself; returns false if there is no local solution tree.
		/// </summary>
		bool UploadAll(FStorage storage)
		{
			XXmlNode TopNode = _solution.TopNode;
			if (TopNode == null)
				return false;

			foreach(XXmlNode node in TopNode.OfType<XXmlNode>()) {
				WriteStatus("Uploading '"+node.NodeName+"'");
				storage.Upload(node);
			}
			storage.Upload(Utils.SOLUTION_FILENAME);
			return true;
		}

		bool TryConnect()
		{
			WriteStatus("Connecting to server");			
			if (!CheckLoginInfo()) {
				return false;
			}
			try {
				// Marked broken before logging in so a failed login leaves it broken; only a
				// completed Login sets alive.
				Utils.bAlive = ConnectionStatus.broken;
				using(FStorage storage = new FStorage(Utils.LocalDir(), Utils.Ftp)) {
					storage.Login();
					ShowServerReply(storage);
				}
				Utils.bAlive = ConnectionStatus.alive;
				return true;
			} catch (BiException e) {
				Console.WriteLine("Manager::Connect::BiException: {0}", e.Message);
				WriteErrorStatus(e.Message);
				return false;
			}
		}

		public bool DoSync()
		{
			// Local flag that shadows the bModified property: true when the local solution must be
			// saved and re-uploaded.
			bool bModified = false;
        	WriteStatus("Sync is starting...");
			if (!CheckLoginInfo()) {
				return false;
			}
			// Preparing and saving before connecting makes the comparison use what is on disk.
			OnPrepare();
			SaveModifiedAll();
			
			Utils.bAlive = ConnectionStatus.broken;
			Notify(ManagerEventArgs.Act.SyncStarted, "");
			try {
				using(FStorage storage = new FStorage(Utils.LocalDir(), Utils.Ftp)) {

					storage.Login();
					WriteStatus("Connecting to server");
					_remoteSolution = storage.DownloadSolution();
					
					WriteStatus("Refreshing the files");
					XXmlNode TopNode = _solution.TopNode;
					XXmlNode RemoteTopNode = _remoteSolution.TopNode;

					// An empty server gets the whole local solution; FtpHadConnected is not set on
					// this path.
					if (RemoteTopNode == null) {
						UploadAll(storage);
					} else {

					// Returning here still runs finally, so SyncDone is sent, but bAlive stays
					// broken.
					if (TopNode == null)
						return false;

					this.UploadModified(storage, TopNode, RemoteTopNode);
					this.DownloadModified(storage, TopNode, RemoteTopNode);
					// if there was any changes then save the solution and update in remote server
					
					bModified = (_uploaded.Count > 0 || _deleted.Count > 0);
					
					// create a copy of downloaded folders and
					// insert it into local solution doc

					XXmlNode downloaded;
					XXmlNode copied;
					XXmlNode found;
					// Each downloaded node is copied into the local document, replacing any local
					// node with the same ID, and forces a solution save.
					foreach(string id in _downloaded) {
						downloaded = RemoteTopNode.Find(id);
						if (downloaded != null) {
							copied = _solution.Doc.CreateCopy(downloaded);
							found = TopNode.Find(id);
							if (found != null) {
								found.RemoveNode();
							}
							TopNode.AppendChild(copied);
							bModified = true;
						}
					}

					WriteStatus("Refreshing the solution");

					// Saves, uploads the merged solution and reloads it; the reload also clears
					// _deleted, as those deletions are now part of the uploaded solution.
					if (bModified) {
						SaveSolution();
						storage.UploadSolution(_solution.Doc);
						LoadSolution();
					}

					// A download may have replaced the active project's file, so it is reopened
					// from disk.
					if (_downloaded.Count > 0) {
						WriteStatus("Refreshing current project");
						OpenProject();
					}

					// From now on CommunicationAvailable lets auto sync run and DoConnect uses the
					// lighter TryConnect.
					Utils.FtpHadConnected = true;
					
					}
				}
				Utils.bAlive = ConnectionStatus.alive;
				WriteStatus("Sync done");
				return true;
			} catch (BiException e) {
				Console.WriteLine("Manager::Sync::BiException: {0}", e.Message);
				WriteErrorStatus(e.Message);
				return false;
			} finally {
				Notify(ManagerEventArgs.Act.SyncDone, "");
			}
		}
		
		/// <summary>
		/// Once FtpHadConnected is set only the login is tested; until then connecting means a full
		/// sync.
		/// </summary>
		public bool DoConnect()
		{
			if (Utils.FtpHadConnected)
				return TryConnect();
			return DoSync();
		}

		/// <summary>
		/// Errors are reported only through the status event; the caller gets no result.
		/// </summary>
		public void DoRegister()
		{
			WriteStatus("Registering to server");			
			if (!CheckLoginInfo()) {
				return;
			}
			try {
				using(FStorage storage = new FStorage(Utils.LocalDir(), Utils.Ftp)) {
					storage.Register();
					ShowServerReply(storage);
				}
			} catch (BiException e) {
				Console.WriteLine("Manager::Register::BiException: {0}", e.Message);
				WriteErrorStatus(e.Message);
			}
		}
	}
}
