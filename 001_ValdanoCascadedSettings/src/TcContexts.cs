namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     Graveyard for default context names
    /// </summary>
    public class TcContexts
    {
        /// <summary>
        ///     Default context
        /// </summary>
        public const string Default = "Default";

        /// <summary>
        ///     User context
        /// </summary>
        public const string User = "User";

        /// <summary>
        ///     Command line context
        /// </summary>
        public const string CommandLine = "CommandLine";

        /// <summary>
        ///     Machine context
        /// </summary>
        public const string Machine = "Machine";

        /// <summary>
        ///     Site context
        /// </summary>
        public const string Site = "Site";

        /// <summary>
        ///     Volatile context
        /// </summary>
        public const string Volatile = "Volatile";
    }
}
