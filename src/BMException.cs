namespace CPPBookMark
{
    using System;
    /// <summary>
    /// General Exception for Bookmarker
    /// </summary>
    public class BMException : Exception
    {
        /// <summary>
        /// Carries a message only; no inner exception can be attached.
        /// </summary>
        public BMException(string message) : base(message)
        {
        }
    }
}
