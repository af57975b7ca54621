namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials
{
    /// <summary>
    /// The <see cref="TeCredentialSaveOption"/> enumeration defines the granularity of the CredUI dialog s Save Option.
    /// </summary>
    public enum TeCredentialSaveOption
    {
        /// <summary>
        /// The Save Next check box is unselected and the user has to check it to save the credential.
        /// </summary>
        Unselected,

        /// <summary>
        /// The Save Next check box appears selected but it is not checked by default. The user has to check it to save the credential.
        /// </summary>
        Selected,

        /// <summary>
        /// The Save Next check box and its associated text is not displayed.
        /// </summary>
        Hidden
    }
}
