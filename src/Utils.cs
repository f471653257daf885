/*
 * Holds program-wide settings in static state: the list of login profiles with one active profile,
 * the offline and auto-sync switches, and the selected node ID for each project. Setters on these
 * values set a modified flag. Load reads everything, Save writes everything, and SaveModified
 * writes the profile part only when that flag is set. The solution, settings and project file
 * paths are built from the active profile's data folder, so they change whenever another profile
 * is activated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CPPBookMark {
  public static class Utils {
    //----------------
    #region PROPERTIES
    public static string WorkingFolder {
      get { return Reg.AppDataFolder( _ftp ); }
    }
    public static string SOLUTION_FILENAME {
      get { return Reg.SOLUTION_NAME; }
    }
    public static string SOLUTION_PATHNAME {
      get { return Reg.AppDataFolder( _ftp ) + Reg.SOLUTION_NAME; }
    }
    public static string SETTINGS_FILENAME {
      get { return Reg.AppDataFolder( _ftp ) + Reg.SETTINGS_NAME; }
    }
    #endregion
    //-----------------------------
    #region Interface
    public static LoginInfo Ftp { get { return _ftp; } }
    public static string FtpTitle {
      get { return _ftp._title; }
      set { _ftp._title = value; _bModified = true; }
    }
    public static string FtpHost {
      get { return _ftp._host; }
      set { _ftp._host = value; _bModified = true; }
    }
    public static string FtpUser {
      get { return _ftp._user; }
      set { _ftp._user = value; _bModified = true; }
    }
    public static string FtpPwd {
      get { return _ftp._pwd; }
      set { _ftp._pwd = value; _bModified = true; }
    }
    public static string FtpId {
      get { return _ftp._id; }
    }
    public static string FtpEmail {
      get { return _ftp._email; }
      set { _ftp._email = value; _bModified = true; }
    }
    public static bool bOwnServer {
      get { return _bOwnServer; }
      set { _bOwnServer = value; _bModified = true; }
    }
    public static bool FtpHadConnected {
      get { return _ftp.FtpHadConnected; }
      set { _ftp.FtpHadConnected = value; _bModified = true; }
    }
    public static ConnectionStatus bAlive {
      // Connection status is runtime state, so setting it leaves the modified flag alone.
      get { return _ftp.bAlive; }
      set { _ftp.bAlive = value; }
    }
    public static string FtpActiveProjectId {
      get { return _ftp._active_project_id; }
      set { _ftp._active_project_id = value; _bModified = true; }
    }
    public static bool bWorkOffline {
      get { return _bWorkOffline; }
      set { _bWorkOffline = value; _bModified = true; }
    }
    public static bool bAutoSync {
      get { return _bAutoSync; }
      set { _bAutoSync = value; bModified = true; }
    }
    private static bool bModified {
      get { return _bModified; }
      set { _bModified = value; }
    }
    #endregion
    #region implementation
    private static LoginInfo _ftp = new LoginInfo();
    public static List<LoginInfo> _logins = new List<LoginInfo>();
    private static SelNodes _nodes = new SelNodes();
    private static bool _bModified = false;
    private static bool _bWorkOffline = false;
    private static bool _bOwnServer = true;
    private static bool _bAutoSync = false;

    private static void ReadReg() {
      Reg t = new Reg();
      string sFtpCount = t.FtpCount;
      string sFtpId = t.FtpActiveConnection;
      _bWorkOffline = t.WorkOffline;
      _bAutoSync = t.AutoSync;
      t.Close();
      _logins.Clear();
      //---
      int n;
      // When the stored count is missing, not a number or 0, a fresh blank profile is created and
      // made active instead. Otherwise profiles are loaded from keys FTP0 up to FTP(n-1) in order,
      // and the stored active ID is then applied.
      if ( !int.TryParse( sFtpCount, out n ) || n == 0 ) {
        FtpNew();
        return;
      }
      //---
      for ( int i = 0; i < n; i++ ) {
        LoginInfo ff = new LoginInfo();
        t = new Reg( "FTP" + i );
        t.Write( ref ff );
        t.Close();
        _logins.Add( ff );
      }
      FtpActivate( sFtpId );
    }
    private static void WriteReg() {
      Reg t;
      int n = 0;
      // Empty profiles are skipped and the rest are renumbered without gaps: for profiles A, empty
      // and B, keys FTP0=A and FTP1=B are written with a count of 2, which is what ReadReg later
      // reads back.
      foreach ( LoginInfo l in _logins ) {
        if ( l.Empty == false ) {
          using (t = new Reg( "FTP" + n++ ) ) {
            t.Read( l );
          }
          
        }
      }
      using (t = new Reg()) {
        t.FtpCount = n.ToString();
        t.FtpActiveConnection = _ftp._id;
        t.WorkOffline = _bWorkOffline;
        t.AutoSync = _bAutoSync;
      }
      _bModified = false;
    }
    public static void Load() {
      ReadReg();
      _nodes.Load();
    }
    public static void Save() {
      WriteReg();
      _nodes.Save();
    }
    public static void SaveModified() {
      if ( _bModified ) {
        WriteReg();
      }
      _nodes.SaveModified();
    }
    public static void FtpAdd( LoginInfo ftp ) {
      _ftp = ftp;
      _ftp.CreateGUID();
      _logins.Add( _ftp );
      _bModified = true;
    }
    public static string GetNodeID( string sProjectID ) {
      // A project with no stored node ID yields an empty string rather than an exception.
      try {
        return _nodes[sProjectID];
      } catch ( KeyNotFoundException ) {
        return "";
      }
    } 
    public static void SetNodeID( string sProjectID, string sNodeID ) {
      _nodes[sProjectID] = sNodeID;
      _bModified = true;
    }
    public static bool CheckLoginInfo() { return _ftp.CheckLoginInfo(); }
    public static void FtpActivate( string sID ) {
      // The first profile becomes active even when the ID is empty or matches nothing; a match
      // then replaces it.
      if (_logins.Count > 0) { _ftp = _logins[0]; } //default
      if ( sID == null || sID.Length == 0 ) { return;  }
      foreach ( LoginInfo l in _logins ) {
        if ( l._id == sID ) {
          FtpActivate( l );
          break;
        }
      }
    }
    public static void FtpActivate( LoginInfo o ) {
      _ftp = o;
    }
    public static void FtpNew() {
      // Pending changes, including the node selections, are written before the node map is
      // replaced; the new blank profile then becomes the active one.
      SaveModified();
      _nodes = new SelNodes();
      FtpAdd( new LoginInfo() );
    }
    public static void PrepareProfileFolder() {
      _nodes = new SelNodes();
    }
    public static bool FtpCanDelete() {
      return _ftp != null
        && _logins.Count > 1;
    }
    public static void FtpDelete() {
      // Removes the active profile by its ID and activates the first remaining one; a sole profile
      // is never removed, which matches FtpCanDelete.
      if ( _logins.Count <= 1 ) { return; }
      foreach ( LoginInfo l in _logins ) {
        if ( l._id == _ftp._id ) {
          _logins.Remove( l );
          break;
        }
      }
      FtpActivate( _logins[0] );
    }
    #endregion

    #region FILEHANDLING
    /// <summary>
    /// Returns the file of the project inside the local data folder of the active login.
    /// </summary>
    /// <param name="project"></param>
    /// <returns></returns>
    public static FileInfo FileInfo( XXmlNode project ) {
      // Keeps only the file name from the project's path and places it in the active profile's
      // data folder: a path ending in proj.xml gives that folder plus proj.xml. The folder string
      // is joined directly to the name, so it must end with its own separator.
      FileInfo fi = new FileInfo( project.PathInfo );
      string path = Reg.AppDataFolder( _ftp );
      string pathName = path + fi.Name;
      return new FileInfo( pathName );
    }
    public static string LocalDir() {
      return Reg.AppDataFolder( _ftp );
    }
    #endregion

  }//CL
}
