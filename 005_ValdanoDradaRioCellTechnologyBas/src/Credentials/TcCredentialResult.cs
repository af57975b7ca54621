namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials
{
    /// <summary>
    /// contains the saved or entered data of an user as well as credential type information for user information storage
    /// </summary>
    public sealed class TcCredentialResult
    {
        /// <summary>
        /// Constructor of class <see cref="TcCredentialResult"/>
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="domain"></param>
        /// <param name="credentialSaved"></param>
        public TcCredentialResult(string userName, string password, string domain, TeCredentialSaveOption credentialSaved)
        {
            // Values are stored exactly as passed, with no checks, so any of the strings may be
            // null or empty.
            UserName = userName;
            Password = password;
            Domain = domain;
            // The object is immutable, so the save option cannot be changed after construction.
            CredentialSaved = credentialSaved;
        }

        /// <summary>
        /// the user name of the member.
        /// </summary>
        public string UserName { get; }

        /// <summary>
        /// The password of the username.
        /// </summary>
        public string Password { get; }

        /// <summary>
        /// The domain of the user.
        /// </summary>
        public string Domain { get; }

        /// <summary>
        /// Specifies whether and how the credential should be saved.
        /// </summary>
        public TeCredentialSaveOption CredentialSaved { get; }
    }
}
