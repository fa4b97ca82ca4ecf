using System;

namespace FOG.Common
{
    /// <summary>
    /// Exception thrown when a user aborts an operation.
    /// </summary>
    [Serializable]
    public sealed class OperationAbortedException : FOGException
    {
        #region FOGException Constructors
        /// <summary>
        /// Constructor with default exception string.
        /// </summary>
        public OperationAbortedException() : this(Properties.Resources.USER_CANCELED)
        { }

        /// <summary>
        /// Constructor with specified exception string.
        /// </summary>
        /// <param name="message">Exception string.</param>
        public OperationAbortedException(string message) : base (message)
        { }

        /// <summary>
        /// Constructor with specified exception string and inner exception.
        /// </summary>
        /// <param name="message">Exception string.</param>
        /// <param name="ex">Inner exception.</param>
        public OperationAbortedException(string message, Exception ex) : base(message, ex)
        { }
        #endregion
    }
}
