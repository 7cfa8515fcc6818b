using System;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions
{
    /// <summary>
    /// Error raised and traced by every layer: a numeric code (see ExceptionCodes) with a message and,
    /// where there is one, the exception that caused it.
    /// </summary>
    [Serializable]
    public class PSException : Exception
    {
        private int code;

        public PSException(int code, String message)
            : base(message)
        {
            this.code = code;
        }

        public PSException(int code, String message, Exception innerException)
            : base(message, innerException)
        {
            this.code = code;
        }

        protected PSException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public int Code
        {
            get { return code; }
        }

        /// <summary>
        /// Joins the messages of the exception and every nested cause, outermost first, separated
        /// by ", ". Null gives an empty string.
        /// </summary>
        public static string CompleteMessage(Exception exception)
        {
            return PSPersistenceException.CompleteMessage(exception);
        }
    }
}
