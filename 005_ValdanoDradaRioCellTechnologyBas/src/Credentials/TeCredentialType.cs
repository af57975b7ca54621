namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials
{
    /// <summary>
    /// Credential type GENENRIC
    /// </summary>
    public enum TeCredentialType
    {
        /// <summary>
        /// The username and password are used for a Windows network password.
        /// </summary>
        Generic = 1,

        /// <summary>
        /// The username and password are used for a Windows network logon. The value returned by CredPackAuthenticationBuffer will contain a valid username and password in standard DOMAIN\\username where domainuser and password is the domain user credential and DOMAIN is the NetBIOS name of the domain.
        /// </summary>
        DomainPassword = 2,

        /// <summary>
        /// The certificate is used for a Windows network logon. The value returned by CredPackAuthenticationBuffer will contain a data blob that must be passed to the NTLM or Kerberos authentication package by LsaLogonUser for a logon to succeed.
        /// </summary>
        DomainCertificate = 3,

        /// <summary>
        /// The username and password are used for a Windows network logon. In addition, the application will return the value of pszPassword by CredPackAuthenticationBuffer in plaintext.
        /// </summary>
        DomainVisiblePassword = 4,

        /// <summary>
        /// A certificate is used for a Secure Sockets Layer (SSL) client authentication. The value returned by CredPack[Authentication]Buffer contains a reference to a certificate installed in the user’s Credential Store.
        /// </summary>
        GenericCertificate = 5,

        /// <summary>
        /// Show a credential frame containing all credentials specified. This is typically be used if you want to display one aggregated frame to receive multiple credentials in a single call. It can also be used in a future extensibility scenario.
        /// </summary>
        DomainExtended = 6,

        /// <summary>
        /// The maximum value of a CRED_TYPE constant that can be used as a whole.
        /// </summary>
        Maximum = 7,

        /// <summary>
        /// The maximum value of a CRED_TYPE constant that can be used if CREDUIWIN_CHECKBOX is set.
        /// </summary>
        MaximumEx = Maximum + 1000
    }
}
