/*
 * Serves as the base for page controls: each action has a do method and a can-do check, which by
 * default do nothing and report false, so a page overrides only what it supports. A page is bound
 * to a Manager by AddListener, which also routes the manager's events to ProcessManagerEvent. Man,
 * bModified and SetModified use that manager without a check and need AddListener to have run
 * first, while Notify does nothing when the page is unbound.
 */
using System;
using System.Windows.Forms;

namespace CPPBookMark {
    public class IPageCtrl : UserControl {
        protected bool _bLockDrawings;
        internal Manager _manager;
        public enum Action {
            None,
            New,
            Play,
            Open,
            Delete,
            Save,
            Sync,
        }
        public virtual bool BMCanDoAction( Action a ) {
            return false;
        }
        public void AddListener( Manager manager ) {
            _manager = manager;
            _manager._listener += new OnEventFromManager( ProcessManagerEvent );
        }
        public void RemoveListener( Manager manager ) {
            // Removing a freshly built delegate works because delegate equality compares target
            // and method, so it detaches the one AddListener added; _manager stays set.
            if ( manager != null ) {
                manager._listener -= new OnEventFromManager( ProcessManagerEvent );
            }
        }
        public Manager Man {
            get {
                return _manager;
            }
        }
        public bool bModified {
            get {
                return Man.bModified;
            }
        }
        public void SetModified() {
            Man.SetModified();
        }
        public virtual void Delete() {
        }
        public virtual bool CanDelete() { 
            return false;
        }
        public virtual void Open() {
        }
        public virtual bool CanOpen() {
            return false;
        }
        public virtual void Save() {
        }
        public virtual bool CanSave() {
            return false;
        }
        public virtual void Play() {
        }
        public virtual bool CanPlay() {
            return false;
        }
        public virtual void Modify() {
        }
        public virtual bool CanModify() {
            return false;
        }
        public virtual void OnTabActivated() {
        }
        public virtual void PopulateMenuNew( ToolStripDropDown toolStrip ) {
        }
        public virtual void PopulateMenuOpen( ToolStripDropDownButton toolStrip ) {
        }
        internal void Notify( ManagerEventArgs.Act e, XXmlNode node ) {
            if ( Man != null ) {
                Man.Notify( e, node );
            }
        }
        public virtual void ProcessManagerEvent( Object sender, ManagerEventArgs e ) {
        }
    }
}
