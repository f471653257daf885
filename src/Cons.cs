/*
 * Shared enums, constants and the storage interface: node kinds for the solution tree, where a
 * resource lives, the connection state the manager tracks, and the upload and download contract
 * for solution and project files.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CPPBookMark {
	public enum TNodeType : byte {
		None,
		Solution,
		Project,
		Folder,
		Document,
		Location,
		Description,
		};

	public enum DomainType : byte {
		Local,
		Network,
		Ftp
	};

	/// <summary>
	/// unk is neither alive nor broken, so Manager's CommunicationAvailable treats it as usable.
	/// </summary>
	public enum ConnectionStatus {
		unk,
		alive,
		broken
	}

	public static class Cons {
		public const int WAIT_REPLY_MSECONDS = 5000;

		public const string FOLDER_ICON = "Folder-icon16.png";
		public const string DOCUMENT_ICON = "Text-Document-icon16.png";
	}
	
	public interface IStorage
	{
		void Register();
		void Login();
		void Logout();
		void Upload(string filename);
		void Upload(XXmlNode node);
		void Download(XXmlNode node);
		void Download(string filename);
		TXmlDoc DownloadDoc(string filename);
		TXmlDoc DownloadSolution();
		void UploadSolution(TXmlDoc doc);
	}
	
	public enum ResourceType : byte {
		File,
		Folder,
		Zip
	};

	public enum TransType : byte {
		Move,
		Copy,
		Compress
		};
}
