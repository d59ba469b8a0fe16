/*
 * Exception whose Message returns only the constructor's text; thrown for unmapped template tags.
 */
using System;

namespace App.ReportEngine {
    public class ReportException : Exception {
        public override string Message {
            get {
                return message;
            }
        }

        private string message;

        public ReportException(string message) {
            this.message = message;
        }
    }
}
