/*
 * Wraps a FileInfo and derives short names from its file name by cutting at the first dot or
 * opening parenthesis; ReplaceDisplayName points it at a .txt file of the given name in the same
 * folder.
 */
namespace CPPBookMark
{
    using System;
    using System.IO;

    public class FInfo
    {
        private FileInfo _info;

        public FInfo(string fileName) {
            _info = new FileInfo(fileName);
        }

        public FInfo(FileInfo v) {
            _info = v;
        }

        public FileInfo FileInfo {
            get { return _info; }
        }

        public void ReplaceDisplayName(string s) {
            FileInfo fileInfo = new FileInfo(_info.DirectoryName + "\\" + s + ".txt");
            _info = fileInfo;
        }

        public virtual string FullName {
            get { return _info.FullName; }
        }

        public string DisplayName {
            get {
                string dsp = _info.Name;
                // Cuts at the first dot, not the extension dot: "notes.v2.txt" gives "notes", and
                // a name with no dot is returned whole.
                int ndx = dsp.IndexOf(".");
                if (ndx != -1) {
                    dsp = dsp.Substring(0, ndx);
                }
                return dsp;
            }
        }
		
        public string RootName {
            get {
                string dsp = _info.Name;
                // A parenthesis takes priority over a dot: "Work(2).txt" gives "Work", and
                // "Work.txt" also gives "Work" through the dot rule.
                int ndx = dsp.IndexOf("(");
                if (ndx != -1) {
                    dsp = dsp.Substring(0, ndx);
                }
                else {
                    ndx = dsp.IndexOf(".");
                    if (ndx != -1) {
                        dsp = dsp.Substring(0, ndx);
                    }
                }
                return dsp;
            }
        }

        public override string ToString() {
            return DisplayName;
        }
    }
}
