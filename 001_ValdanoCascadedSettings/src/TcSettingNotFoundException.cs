using System;
using System.Runtime.Serialization;

namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     Exception thrown when no setting was found for the given path
    /// </summary>
    [Serializable]
    public class TcSettingNotFoundException : Exception
    {
        /// <summary>
        /// Default text only; the manager passes a message that includes the dot-joined path that
        /// was looked up.
        /// </summary>
        private const string DEFAULT_MESSAGE = "The setting could not be found.";

        /// <summary>
        ///     Paramaterless constructor
        /// </summary>
        public TcSettingNotFoundException() : base(DEFAULT_MESSAGE)
        {
        }

        /// <summary>
        ///     Constructor with message
        /// </summary>
        public TcSettingNotFoundException(string message) : base(message)
        {
        }

        /// <summary>
        ///     Costruvtor with message and inner exception
        /// </summary>
        public TcSettingNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        ///     Serialization constructor
        /// </summary>
        protected TcSettingNotFoundException(SerializationInfo info, StreamingContext context) : base(
            info,
            context)
        {
        }
    }
}
