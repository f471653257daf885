/*
 * Wraps one registry key under HKEY_CURRENT_USER, at Software, then the company and software
 * names, then a section, and exposes its named values as typed properties. Each property reads or
 * writes the registry directly with no caching: strings come back as "" when missing and booleans
 * as false when missing or unparsable. Static helpers build the per-user application-data paths,
 * including a subfolder per FTP host and user. Write and Read copy login details between the
 * registry and a LoginInfo.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace CPPBookMark
{
	/// <summary>
	/// Disposable so it can sit in a using block; Dispose only closes the key.
	/// </summary>
	public class Reg : IDisposable
	{
		public const string COMPANY_NAME = "JalmeLia.net";
		public const string SOFTWARE_NAME = "CPPBookMark";
		public const string SOLUTION_NAME = "Solution.txt";
		public const string SETTINGS_NAME = "Settings.txt";
		
		public const string SETTINGS_SEC = "Settings";
		public const string BOUNDS = "Form Bounds";
		public const string WORK_OFFLINE = "Work Offline";
		
		public const string FTP_ACTIVE = "Ftp Active Connection";
		public const string ALWAYS_ONTOP = "Always On Top";
		public const string USE_OWN_SERVER = "Use Own Server";
		public const string AUTO_SYNC = "Auto Sync";
		public const string FTP_EMAIL = "Email";
		public const string FTP_HOST = "Ftp Host";
		public const string FTP_USER = "Ftp User";
		public const string FTP_PWD = "Ftp Pwd";
		public const string FTP_FOLDER = "Ftp Folder";
		public const string FTP_COUNT = "Ftp Count";
		public const string FTP_TITLE = "Ftp Title";
		public const string FTP_ID = "Ftp ID";
		public const string FTP_ACTIVE_PROJECT = "Ftp Active Project";
		
		public const string CPPBOOKMARK_URL = "http://www.linkshelf.example";
		public const string SUPPORT_URL = "http://www.linkshelf.example/support";
		public const string HELP_URL = "http://www.linkshelf.example/help";
				
		RegistryKey _reg = null;

		public Reg(string section)
		{
			// CreateSubKey opens the key or creates it, so the section exists after construction.
			_reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegPath(section));
		}
		
		public Reg()
		{
			_reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegPath(SETTINGS_SEC));
		}

		public void Close()
		{
			if (_reg != null)
				_reg.Close();
			// Nulled after closing, which turns every later instance call into a no-op returning
			// "" or false.
			_reg = null;
		}
		
		public void Dispose()
		{
			Close();
		}
		
		public static void DeleteSection(string section)
		{
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(RegPath(section));
		}
		
		public static string AppDataFolder(LoginInfo info)
		{
			string path = AppDataBaseFolder;
			if (info.Valid) {
				path += info._host + "\\";
				
		        path += info.UserName + "\\";
			}
			return path;
		}

		public static string AppDataBaseFolder {
			get {
				return AppDataSpecialFolder + AppDataFolderRelative;
			}
		}
		public static string AppDataFolderRelative {
			get {
				return COMPANY_NAME+"\\"+SOFTWARE_NAME+"\\";
			}
		}

		// Application Data %APPDATA%
		public static string AppDataSpecialFolder {
			get {
				// Ends with a backslash so the relative parts can be appended directly.
				return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\";
			}
		}

		public static string AppImagesFolder {
			get {
				return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\"+COMPANY_NAME+"\\"+SOFTWARE_NAME+"\\Images\\";
			}
		}
		
		public string FtpActiveProjectID {
			get { return GetValue(FTP_ACTIVE_PROJECT); }
			set { SetValue(FTP_ACTIVE_PROJECT, value); }
		}
		public string FtpHost {
			get { return GetValue(FTP_HOST); }
			set { SetValue(FTP_HOST, value); }
		}
		public string FtpUser {
			get { return GetValue(FTP_USER); }
			set { SetValue(FTP_USER, value); }
		}
		public string EMail {
			get { return GetValue(FTP_EMAIL);}
			set { SetValue(FTP_EMAIL, value); }
		}
		public string FtpPwd {
			get { return GetValue(FTP_PWD); }
			set { SetValue(FTP_PWD, value); }
		}
		public string FtpFolder {
			get { return GetValue(FTP_FOLDER); }
			set { SetValue(FTP_FOLDER, value); }
		}
		public string FtpCount {
			get { return GetValue(FTP_COUNT); }
			set { SetValue(FTP_COUNT, value); }
		}
		public string FtpActiveConnection {
			get { return GetValue(FTP_ACTIVE); }
			set { SetValue(FTP_ACTIVE, value); }
		}
		public string FtpId {
			get { return GetValue(FTP_ID); }
			set { SetValue(FTP_ID, value); }
		}
		public string FtpTitle {
			get { return GetValue(FTP_TITLE); }
			set { SetValue(FTP_TITLE, value); }
		}
		public bool FtpUseOwnServer {
			get { return GetBool(USE_OWN_SERVER); }
			set { SetBool(USE_OWN_SERVER, value); }
		}
		/// <summary>
		/// Always stored in the Settings section, whatever section this instance opened, as a
		/// RectangleConverter string; an absent or unreadable value gives an empty Rectangle.
		/// </summary>
		public Rectangle FormBounds {
			get {
				string value = "";
				try {
					Reg reg = new Reg(SETTINGS_SEC);
					reg.GetValue(BOUNDS, ref value);
					reg.Close();
					var rc = new RectangleConverter();
					return (Rectangle)rc.ConvertFromString(value);
				} catch {}
				return new Rectangle();
			}
			set {
				var rc = new RectangleConverter();
				string srect = rc.ConvertToString(value);
				Reg reg = new Reg(SETTINGS_SEC);
				reg.SetValue(BOUNDS, srect);
				reg.Close();
			}
		}
		
		public bool WorkOffline {
			get { return GetBool(WORK_OFFLINE); }
			set { SetBool(WORK_OFFLINE, value);}
		}
		public bool AlwaysOnTop {
			get { return GetBool(ALWAYS_ONTOP); }
			set { SetBool(ALWAYS_ONTOP, value);}
		}
		public bool AutoSync {
			get { return GetBool(AUTO_SYNC); }
			set { SetBool(AUTO_SYNC, value);}
		}
		
		/// <summary>
		/// Fills info from the registry, turning missing values into "", and has it create a GUID
		/// when the stored ID is blank.
		/// </summary>
		public void Write(ref LoginInfo info)
		{
			info._email = (EMail != null) ? EMail : "";
			info._host = (FtpHost != null) ? FtpHost : "";
			info._user = (FtpUser != null) ? FtpUser : "";
			info._pwd = (FtpPwd != null) ? FtpPwd : "";
			info._folder = (FtpFolder != null) ? FtpFolder : "";
			info._title = (FtpTitle != null) ? FtpTitle : "";
			info._id = (FtpId != null) ? FtpId : "";
			info._active_project_id = (FtpActiveProjectID != null) ? FtpActiveProjectID : "";
			if (info._id.Trim().Length == 0) {
				info.CreateGUID();
			}
		}

		/// <summary>
		/// Stores info into the registry and always sets the own-server flag to true.
		/// </summary>
		public void Read(LoginInfo info)
		{
			EMail = info._email;
			FtpHost = info._host;
			FtpUser = info._user;
			FtpPwd = info._pwd;
			FtpFolder = info._folder;
			FtpTitle = info._title;
			FtpId = info._id;
			FtpActiveProjectID = info._active_project_id;			
			FtpUseOwnServer = true;
		}
		
		public static string RegPath(string section)
		{
			return @"Software\"+Reg.COMPANY_NAME+@"\"+Reg.SOFTWARE_NAME+@"\"+section;
		}

		public void AddKey(string key)
		{
			if (_reg == null)
				return;
			_reg.CreateSubKey(key);
		}
		
		public void AddValue(string key, string value)
		{
			if (_reg == null) return;
			_reg.SetValue(key, value);
		}

		public void DeleteValue(string key)
		{
			if (_reg == null) return;
			// RegistryKey.DeleteValue(name) throws when the value does not exist; the private
			// overload lets the caller choose.
			_reg.DeleteValue(key);
		}
		
		void DeleteValue(string name, bool throwOnMissingValue)
		{
			if (_reg == null) return;
			_reg.DeleteValue(name, throwOnMissingValue);
		}
		
		public void SetValue(string name, string value)
		{
			if (_reg == null) return;
			_reg.SetValue(name, value);
		}
		
		/// <summary>
		/// Returns true only for a present, non-empty value; value is left untouched when the name
		/// is missing.
		/// </summary>
		public bool GetValue(string name, ref string value)
		{
			if (_reg == null) {
				return false;
			}
			var obj = _reg.GetValue(name);
			if (obj == null) {
				return false;
			}
			value = obj.ToString();
			
			return value != null && value.Length > 0;
		}
		
		public string GetValue(string name)
		{
			if (_reg == null)
				return "";
			// The cast throws InvalidCastException for a non-string value such as a DWORD; GetBool
			// catches that.
			string value = (string)_reg.GetValue(name);
			if (value == null)
				return "";
			return value;
		}
		
		/// <summary>
		/// bool.ToString writes True or False, which Boolean.Parse reads back; "" or any other text
		/// gives false.
		/// </summary>
		public bool GetBool(string sName)
		{
			try {
				return Boolean.Parse(GetValue(sName));
				
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Registry write errors are caught and dropped, so the caller gets no signal of a failed
		/// write.
		/// </summary>
		public void SetBool(string sName, bool value)
		{
			try {
				SetValue(sName, value.ToString());
			} catch {
			}
		}
	}
}
