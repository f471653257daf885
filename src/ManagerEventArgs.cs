/*
 * Event data sent by the manager: an Act code plus a single untyped payload that listeners read
 * either as a tree node or as a string.
 */
namespace CPPBookMark {
    using System;

    public class ManagerEventArgs : EventArgs {
        private Act _act;
        private object _node;

        public ManagerEventArgs(Act e, object node) {
            _act = e;
            _node = node;
        }

        public Act Event {
            get { return _act; }
        }

        /// <summary>
        /// The payload is read with as, so this returns null when it holds a string, and Text
        /// returns null when it holds a node.
        /// </summary>
        public XXmlNode Node {
            get { return _node as XXmlNode; }
        }

        public string Text {
            get { return _node as string; }
        }
        public enum Act {
            None,
            Modified,
            ProjectCreated,
            ProjectOpened,
            ProjectDeleted,
            SolutionOpened,
            ProgressStatus,
            ErrorStatus,
            FtpLoginChanged,

            WorkOfflineChanged,
            AlwaysOnTopChanged,

            NodeSelected,

            SyncStarted,
            SyncDone,
        }

    }
}
