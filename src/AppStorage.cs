/*
 * Holds connection credentials and moves files between a local folder and an FTP server. LoginInfo
 * carries host, user, password, title and e-mail fields and validates them, recording the first
 * failing check in errorString. FStorage keeps a reference to one LoginInfo. For every transfer or
 * listing it builds a fresh FtpWebRequest with that object's current user and password, so edits
 * to the shared LoginInfo apply to the next request. Local paths are _localdir plus the file name,
 * remote paths are the host root plus the same name, and transfer failures are raised as
 * BiException carrying FStorage.errorString.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System;
using System.Windows.Forms;
//--------------------------------------
namespace CPPBookMark
{
	/// <summary>
	/// Login information of a storage connection
	/// </summary>
	public class LoginInfo
	{ 
		private	bool	_FtpHadConnected;
		private ConnectionStatus _bAlive; 
		/// <summary>
		/// These public fields are read directly by FStorage when it builds URIs and credentials;
		/// nothing is validated on assignment, only when a Check method is called.
		/// </summary>
		public string _title="";
		public string _email="";
		public string _host="";
		public string _user="";
		public string _pwd="";
		public string _folder="";
		public string _id="";
		public string _active_project_id="";
		
		/// <summary>
		/// Static, so one value is shared by every LoginInfo in the process.
		/// </summary>
		public static string _app_name="";
		public static string _version="";
		private string _errorString="";
		/// <summary>
		/// Selects which field set is checked: FTP (title, host, user) when true, account (title,
		/// email, password) when false; it has no setter, so it keeps its initial true value.
		/// </summary>
		private bool _bOwnServer=true;
		//------------------------------
		public LoginInfo()	
		{
		}		
		//--------------------------
		public string errorString {get {return _errorString;}}
		//--------------------------
		private bool IsEmpty(string s) { return (s == null || s.Trim().Length == 0);}
		//--------------------------------------
		public ConnectionStatus bAlive
		{
			get{return _bAlive;}
			set{_bAlive = value;}
		}
		//---------------------------------------
		public 	bool FtpHadConnected
		{
			get{return _FtpHadConnected;}
			set{_FtpHadConnected = value;}
		}
		//--------------------------
		public bool bOwnServer { get {return _bOwnServer;}}
		//---------------------------------------
		public bool Empty
		{
			get
			{
				// Empty trims before testing, so a title of three spaces counts as missing.
				if(bOwnServer)	{return (IsEmpty(_title)  || IsEmpty(_host) || IsEmpty(_user));}
				else			{return (IsEmpty(_title)  || IsEmpty(_email)|| IsEmpty(_pwd));}
			}
		}

		public bool Valid
		{
			get
			{
				// Unlike Empty, this ignores the title and does no trimming: _host = " " with
				// _user = "x" is Valid even though Empty is true.
				if(bOwnServer)	return (_host != null && _user != null && _host.Length  > 0 && _user.Length  > 0);
				else			return (_email != null && _pwd != null && _email.Length > 0 && _pwd.Length  > 0);
			}
		}
		//---------------------------------------
		public  string UserName
		{
			get
			{
				// Returns the text before the first '@' only when '@' is past index 0: "bob@host"
				// gives "bob", while "@host" and "bob" come back whole. _user must not be null.
				string sName = _user;
				int ind = _user.IndexOf("@");
				//------------------------
				if(ind >0)	
				{
					sName = _user.Substring(0,ind);
				}
				return sName;
			}
		}
		//----------------------
		public void CreateGUID()
		{
			// Replaces any previous id with a new random GUID string.
			_id = System.Guid.NewGuid().ToString();
		}
		//----------------------
		public bool CheckFtpLoginInfo()
		{
			// Checks run in the order host, user, title and stop at the first failure; a host
			// needs at least three non-blank characters. errorString is not cleared on success, so
			// it can still hold an older message.
			string sHost  = _host;
			string sUser  = _user;
			string sTitle = _title;
			//--------------------------
			if(sHost == null || sHost.Trim().Length <3)
			{
				_errorString = "Please, specify Ftp host";
				return false;
			}
			if(sUser == null || sUser.Trim().Length <1)
			{
				_errorString = "Please, specify Ftp user name";
				return false;
			}
			if(sTitle == null || sTitle.Trim().Length <1)
			{
				_errorString = "Please, specify Ftp Connection title";
				return false;
			}
			//----------------------------
			return true;
		}
		//--------------
		private bool ValidEmail
		{
			get
			{
				Regex RegExp = new Regex(@"^[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}$", RegexOptions.IgnoreCase);
				return RegExp.IsMatch(_email);
			}
		}
		//-----------------------------------
		private bool isRealDomain(string inputEmail)
		{
			// The domain counts as real when the part after '@' resolves and a TCP connection to
			// port 25 on the first resolved address succeeds. Any exception, including an input
			// without '@' where host[1] is out of range, yields false.
			bool myResult=false;

			try
			{
				string emailToValidate = inputEmail;
				string[] host = emailToValidate.Split('@');
				string hostname = host[1];
				
				System.Net.IPHostEntry host1 = System.Net.Dns.GetHostEntry(hostname);
				System.Net.IPEndPoint EPhost = new System.Net.IPEndPoint(host1.AddressList[0], 25);
				System.Net.Sockets.Socket tmpSocket = new System.Net.Sockets.Socket(EPhost.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
				tmpSocket.Connect(EPhost);
				tmpSocket.Close();
					myResult = true;
				}
			catch
			{
			}
	
			return myResult;
	
		}
		//------------------------
		public bool CheckRemoteLoginInfo()
		{
            // The e-mail format is checked before the password, and the password needs at least
            // three non-blank characters.
            string sPwd = _pwd;
            if (!ValidEmail)
            {
                _errorString = "Please, specify the valid email address";
                return false;
            }
            if (sPwd == null || sPwd.Trim().Length < 3)
            {
                _errorString = "Please, specify the password";
                return false;
            }

            return true;
		}
		public bool CheckLoginInfo()
		{
			// Dispatches on bOwnServer, so an instance is checked against only one field set.
			if(bOwnServer)	return CheckFtpLoginInfo();
			
			return CheckRemoteLoginInfo();
		}
		//---------------------------------------
		public override string ToString()
		{
			// Only null maps to "Unk"; an empty title returns an empty string.
			return _title == null ? "Unk" : _title;
		}
	}//LoginInfo
	//***********************************************************
	public class FStorage : IStorage, System.IDisposable
	{
		//-------------------
		LoginInfo _ftp   = new LoginInfo();
		/// <summary>
		/// Holds the last transfer error; set by the WebException handlers and kept until the next
		/// failure.
		/// </summary>
		string _errorString="";
		/// <summary>
		/// Concatenated directly with file names, so it must already end with a path separator:
		/// "C:\data\" + "a.txt".
		/// </summary>
		string _localdir="";
		//-------------------------------------
		public FStorage(string localdir,LoginInfo ftp)
		{
			_localdir = localdir;
			// Stores the caller's LoginInfo reference, replacing the one created by the field
			// initializer.
			_ftp      = ftp; 
		}
		//----------------
		public void Dispose()
		{
			this.Logout();
		}
		//---------------------------------------
		public string errorString
		{
			get {return _errorString;}
		}
		//---------------------------------------
		Uri RemoteDir()
		{
			// Points at the root of the host; names given to RemoteFile are appended directly
			// after the slash.
			string s = @"ftp://" + _ftp._host + @"/";
			return new System.Uri(s);
		}
		//---------------------------------------
		Uri RemoteFile(string filename)
		{
			string s = @"ftp://" + _ftp._host + @"/";
			return new System.Uri(s + filename);
		}
		//---------------------------------------
		FileInfo LocalFile(string filename)
		{
			return new System.IO.FileInfo(_localdir+filename);
		}
		//---------------------------------------
		public void Login()
		{
		}
		//---------------------------------------
		public void Register()
		{
			
		}
		//---------------------------------------
		public void Logout()
		{
		}
		//---------------------------------------
		WebExceptionStatus Upload(Uri uri, Stream inputStream)
		{
			try
			{
				// Sends inputStream from its current position in 2048-byte chunks until Read
				// returns 0. ContentLength comes from inputStream.Length, so the stream must
				// support Length. Only WebException is caught and turned into its Status; other
				// exceptions reach the caller.
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
				
				
				request.Credentials		 = new NetworkCredential(_ftp._user, _ftp._pwd);
				request.Method			 = WebRequestMethods.Ftp.UploadFile;
				request.UseBinary		 = true;

				request.ContentLength    = inputStream.Length;
				int bufferSize           = 2048;
				byte[] buffer            = new byte[bufferSize];
				int bytesRead            = 0;
			
				Stream outputStream= request.GetRequestStream();

				// Copy the contents of the file to the request stream.
				bytesRead = inputStream.Read(buffer, 0, bufferSize);
				while(bytesRead != 0)	 
				{
					outputStream.Write(buffer, 0, bytesRead);
					bytesRead = inputStream.Read(buffer, 0, bufferSize);
				}
				outputStream.Close();

				return WebExceptionStatus.Success;
			}
			catch(WebException e)
			{
				_errorString = e.Message;
				System.Console.WriteLine("Upload Error: " + _errorString);
				return e.Status;
			}
		}	
		//---------------------------------------
		public void Upload(string filename)
		{
			FileInfo file=LocalFile(filename);
			// A missing local file is reported before any network request is made.
			if(!file.Exists)
			{
				throw new BiException("Wrong local path :\n" + file.FullName);
				
			}
			//--------------------------
			using(FileStream fs= file.OpenRead())
			{
				// Any status other than Success becomes a BiException carrying the stored message.
				if(this.Upload(RemoteFile(filename),fs) != WebExceptionStatus.Success)	throw new BiException(errorString);
				fs.Close();
			}
		}
		//---------------------------------------
		public void Upload(XXmlNode node)
		{
			// Only the node file's name is used, so the file is looked up in _localdir and sent to
			// the server root.
			Upload(node.FileInfo.Name);
		}
		//---------------------------------------
		bool Download(Uri uri, Stream outputStream)
		{
			try
			{
				// Appends the remote file to outputStream at its current position. On
				// WebException, ActionNotTakenFileUnavailable and CommandOK both count as success,
				// so a missing remote file returns true with nothing written; no FTP response, or
				// any other status, returns false.
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
				//-----------------------------
				request.Method			 = System.Net.WebRequestMethods.Ftp.DownloadFile;
				request.UseBinary		 = true;
				request.Credentials		= new NetworkCredential(_ftp._user, _ftp._pwd);
				//-----------------------------
				FtpWebResponse response  = (FtpWebResponse)request.GetResponse();
				Stream inputStream   = response.GetResponseStream();
				int bufferSize       = 2048;
				byte[] buffer        = new byte[bufferSize];
				//-----------------------------
				int bytesRead        = inputStream.Read(buffer, 0, bufferSize);
				while(bytesRead > 0)
				{
					outputStream.Write(buffer, 0, bytesRead);
					bytesRead = inputStream.Read(buffer, 0, bufferSize);
				}
				//-------------------
				inputStream.Close();
				response.Close();	
				
				return true;
			}
			catch(WebException wex)
			{
				FtpWebResponse response = wex.Response as FtpWebResponse;
				_errorString = wex.Message;

				System.Console.WriteLine("Download Error: " + _errorString);
				if(response == null)	return false;
				if(response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable )	return true;

																							return response.StatusCode == FtpStatusCode.CommandOK;
			} 
		}
		//---------------------------------------
		public	void Download(string filename)
		{
			// the local file is replaced only by what did arrive: a failure or a missing remote file keeps it
			MemoryStream s = new MemoryStream();
			Uri uri   = RemoteFile(filename);
			if(!Download(uri, s))	throw new BiException(errorString);
			// An empty remote file also leaves the local file as it is, since it cannot be told
			// apart from a missing one here.
			if(s.Length == 0)		return;
			// FileMode.Create truncates an existing local file before the buffered bytes are
			// written.
			using(FileStream outputStream = new System.IO.FileStream(LocalFile(filename).FullName, System.IO.FileMode.Create))
			{
				s.WriteTo(outputStream);
				outputStream.Close();
			}
		}
		//---------------------------------------
		public	void Download(XXmlNode node)
		{
			Download(node.FileInfo.Name);
		}
		//---------------------------------------
		TXmlDoc DownloadDoc(Uri uri)
		{
			// Seeking the new stream to 0 before the download has no effect; the seek after it
			// rewinds so Load reads from the first byte.
			MemoryStream s = new MemoryStream(100);

			s.Seek(0,SeekOrigin.Begin);
			TXmlDoc doc	   = new TXmlDoc();

			bool b  = Download(uri, s);
			s.Seek(0,SeekOrigin.Begin);
			if(b)
			{
				// An empty download yields a new, empty TXmlDoc instead of an exception.
				if(s.Length > 0)
				{
					doc.Load(s);
				}
			}
			else
			{
				throw new BiException(errorString);
			}
			return doc;
		}
		//---------------------------------------
		public TXmlDoc DownloadDoc(string filename)
		{
			return DownloadDoc(RemoteFile(filename));
		}
		//---------------------------------------
		public TXmlDoc DownloadSolution()
		{
			return DownloadDoc(Utils.SOLUTION_FILENAME);
		}
		//---------------------------------------
		public void UploadSolution(TXmlDoc doc)
		{
			// Sends the copy of the solution file already in _localdir, so the caller must save it
			// there before this call.
			Upload(Utils.SOLUTION_FILENAME);
		}

		public string[] GetFileList()
		{
			string[] aFiles;
			StringBuilder result = new StringBuilder();
			try
			{
				FtpWebRequest reqFTP;
				// Lists names in the server root. Lines are joined with '\n' and split again with
				// empty entries dropped, so an empty directory gives an empty array.
				reqFTP				  = (FtpWebRequest)WebRequest.Create(this.RemoteDir());
				reqFTP.UseBinary	  = true;
				reqFTP.Credentials	  = new NetworkCredential(this._ftp._user, this._ftp._pwd);
				reqFTP.Method         = WebRequestMethods.Ftp.ListDirectory;
				WebResponse response  = reqFTP.GetResponse();
				StreamReader reader   = new StreamReader(response.GetResponseStream());

				string line           = reader.ReadLine();
				while (line != null)
				{
					result.Append(line);
					result.Append("\n");
					line = reader.ReadLine();
				}
				if(result.Length > 0)	result.Remove(result.ToString().LastIndexOf('\n'), 1);
				reader.Close();
				response.Close();
				aFiles = result.ToString().Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
			}
			catch (Exception ex)
			{
				// Any failure, not only a WebException, shows a message box and returns null, so
				// callers must check for null.
				MessageBox.Show(ex.Message);
				aFiles = null;
			}
			return aFiles;
		}		
	}//FStorage
}
