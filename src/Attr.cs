/*
 * Central table of the attribute names read and written on the XML nodes, plus the Solution tag
 * name; Document gives the name of an enum member as text.
 */
namespace CPPBookMark
{
    public static class Attr
    {
        public const string FILEINFO = "fileinfo";
        public const string NAME = "name";
        public const string ID = "id";
        public const string URL = "url";
        public const string SELECTED_NODE_ID = "SelectedNodeId";
        public const string CreationTime = "CreationTime";
        public const string CreationTimeUtc = "CreationTimeUtc";
        public const string LastAccessTime = "LastAccessTime";
        public const string LastAccessTimeUtc = "LastAccessTimeUtc";
        public const string LastWriteTime = "LastWriteTime";
        public const string LastWriteTimeUtc = "LastWriteTimeUtc";
        public const string Solution = "Solution";

        /// <summary>
        /// Computed on each read from the enum member's name, so unlike the other entries it cannot
        /// be a const.
        /// </summary>
        public static string Document { get { return TNodeType.Document.ToString(); } }
    }
}
