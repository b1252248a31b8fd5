/*
 * Exception for failed membership service calls; the constructors that take a message put 'Server
 * Error: ' in front of it, and the other two pass no message to the base.
 */
using System;

namespace FENVOZO.Lib.SingleSignOn {
    public class ServiceException : ApplicationException {
        public ServiceException() { }
        public ServiceException(string message): base(string.Format("Server Error: {0}", message)) { }
        public ServiceException(string message, Exception inner): base(string.Format("Server Error: {0}", message), inner) { }
        protected ServiceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }
    }
}
