/*
 * A string dictionary saved as key=value lines under a "[Selected Nodes]" header, in the file
 * named by Utils.SETTINGS_FILENAME. Writes through this class's indexer set a modified mark, so
 * SaveModified rewrites the file only after such a write. Load and a successful Save clear the
 * mark. Add and other inherited members bypass the indexer and leave the mark unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CPPBookMark {
    public class SelNodes : Dictionary<string, string> {
        const char DELIM = '=';
        private bool _bModified = false;
        private string SECTION = "[Selected Nodes]";
        
        public SelNodes() {
        }

        /// <summary>
        /// Hides the base indexer, so writes made through a plain Dictionary reference do not set
        /// the mark.
        /// </summary>
        public new string this[string key] {
            get {
                return base[key];
            }
            set {
                base[key] = value;
                _bModified = true;
            }
        }
        public void Load() {
            // Any read failure is swallowed, leaving whatever entries were read so far.
            try {
                this.Clear();
                _bModified = false;
                bool bSection = false;
                FileInfo fi = new FileInfo(Utils.SETTINGS_FILENAME);
                if (fi.Exists) {
                    using (StreamReader sr = new StreamReader(fi.FullName)) {
                        string strLine = sr.ReadLine();
                        // Reading stops at the first empty line or at end of file, even inside the
                        // section.
                        while ((strLine != null) && (strLine.Length > 0)) {
                            if (!bSection) {
                                if (strLine == SECTION) {
                                    bSection = true;
                                }
                            } else {
                                // Any line holding both brackets is taken as the next header and
                                // ends the section.
                                if (strLine.IndexOf("[") >= 0 && strLine.IndexOf("]") >= 0) {
                                    break;
                                }
                                // Each line is split at its first '=': "a=b=c" gives key "a" and
                                // value "b=c". Lines without '=' are skipped, and a repeated key
                                // keeps its last value.
                                int nDelim = strLine.IndexOf(DELIM);
                                if (nDelim >= 0) {
                                    string sKey = strLine.Substring(0, nDelim);
                                    string sVal = strLine.Substring(nDelim + 1);
                                    base[sKey] = sVal;   // read, not modified
                                }
                            }
                            strLine = sr.ReadLine();
                        }
                    }
                }
            } catch {
            }
        }
        public void Save() {
            try {
                FileInfo fi = new FileInfo(Utils.SETTINGS_FILENAME);
                // Opening the writer this way replaces the whole file, so the file afterwards
                // holds only this section.
                using (StreamWriter sw = new StreamWriter(fi.FullName)) {
                    sw.WriteLine(SECTION);
                    Dictionary<string, string>.Enumerator enm = this.GetEnumerator();
                    while (enm.MoveNext()) {
                        string out_str = enm.Current.Key + DELIM + enm.Current.Value;
                        sw.WriteLine(out_str);
                    }
                }
                // Reached only when writing succeeded, so a failed save keeps the mark and a later
                // SaveModified tries again.
                _bModified = false;
            } catch {
            }
        }
        public void SaveModified() {
            if (_bModified) {
                Save();
            }
        }
    }
}
