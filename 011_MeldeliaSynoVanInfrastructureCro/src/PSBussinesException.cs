/*
 * Exception type for business-rule failures, with the standard constructors: none, message only,
 * message with inner exception, and a protected serialization constructor.
 */
using System;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions
{
    [Serializable]
    public class PSBussinesException : Exception
    {
        public PSBussinesException()
        {
        }

        public PSBussinesException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException so the cause chain stays reachable.
        /// </summary>
        public PSBussinesException(String message, Exception inner)
            : base(message, inner)
        {
        }

        protected PSBussinesException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        {
        }
    }
}
