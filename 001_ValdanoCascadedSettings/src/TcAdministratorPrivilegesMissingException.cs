using System;
using System.Runtime.Serialization;

namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     Exception thrown when the context to store the data in required elevated privileges
    /// </summary>
    [Serializable]
    public class TcAdministratorPrivilegesMissingException : Exception
    {
        /// <summary>
        /// Used by the parameterless constructor; thrown when a provider registered with
        /// requiresElevation is written by a user not in the Administrators role.
        /// </summary>
        private const string DEFAULT_MESSAGE = "Value cannot be set because the context required administrator privileges";

        /// <summary>
        ///     Parameterless constructor
        /// </summary>
        public TcAdministratorPrivilegesMissingException() : base(DEFAULT_MESSAGE)
        {
        }

        /// <summary>
        ///     Constructor with custom message
        /// </summary>
        public TcAdministratorPrivilegesMissingException(string message) : base(message)
        {
        }

        /// <summary>
        ///     Constructor with inner exception
        /// </summary>
        public TcAdministratorPrivilegesMissingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        ///     Serialization constructor
        /// </summary>
        protected TcAdministratorPrivilegesMissingException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
