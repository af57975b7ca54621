/*
 * Holds one credential entry (type, application name, user name, password and comment) as get-only
 * values fixed by the constructor, with a ToString that joins every property into one labelled
 * line.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials
{
    public sealed class TcCredential
    {
        /// <summary>
        /// Arguments are stored exactly as given and none is checked, so any string may be null or
        /// empty; string.Format prints a null one as empty text.
        /// </summary>
        public TcCredential(TeCredentialType credentialType, string applicationName, string userName, string password, string comment)
        {
            ApplicationName = applicationName;
            UserName = userName;
            Password = password;
            CredentialType = credentialType;
            Comment = comment;
        }

        public TeCredentialType CredentialType { get; }

        public string ApplicationName { get; }

        public string UserName { get; }

        public string Password { get; }

        public string Comment { get; }

        public override string ToString()
        {
            return string.Format("CredentialType: {0}, ApplicationName: {1}, UserName: {2}, Password: {3}, Comment: {4}", CredentialType, ApplicationName, UserName, Password, Comment);
        }
    }
}
