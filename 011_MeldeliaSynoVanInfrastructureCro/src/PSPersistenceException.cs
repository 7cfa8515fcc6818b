/*
 * Exception for persistence failures that can carry a numeric message id, plus a static helper
 * that flattens any exception chain into one comma-separated message.
 */
using System;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions
{
    [Serializable]
    public class PSPersistenceException : Exception
    {
        private int messageId;

        public PSPersistenceException()
        {
        }

        public PSPersistenceException(String message)
            : base(message)
        {
        }

        public PSPersistenceException(String message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// The id is kept in a private field, while the message and inner exception go to the base
        /// class.
        /// </summary>
        public PSPersistenceException(int messageId, String message, Exception innerException) : base(message, innerException)
        {
            this.messageId = messageId;
        }

        protected PSPersistenceException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        {
        }

        /// <summary>
        /// Walks the InnerException chain from the outermost exception inward, appending each
        /// message; for example, "A" wrapping "B" wrapping "C" yields "A, B, C".
        /// </summary>
        public static string CompleteMessage(Exception exception)
        {
            // A null argument yields an empty string instead of throwing.
            if(exception == null)
                return string.Empty;

            string result = exception.Message;

            Exception innerException = exception.InnerException;
            while (innerException != null)
            {
                result = String.Format("{0}, {1}", result, innerException.Message);
                innerException = innerException.InnerException;
            }

            return result;
        }
    }
}
