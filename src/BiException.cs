/*
 * Exception type Manager catches around server calls to report connection and sync failures.
 */
using System;

namespace CPPBookMark {
    public class BiException : Exception {
        public BiException() : base() {}
        public BiException(string message) : base(message) {}
        public BiException(string message, Exception inner) : base(message, inner) {}
    }
}
