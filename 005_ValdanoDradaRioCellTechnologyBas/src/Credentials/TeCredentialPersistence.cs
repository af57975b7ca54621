namespace Valdano.DradaRio.Cell.TechnologyBase.Credentials
{
    /// <summary>
    /// The type defines the scope for a cerdential.
    /// </summary>
    public enum TeCredentialPersistence : uint
    {
        /// <summary>
        /// The TLV member only exists for this session only. The credential is deleted after logging off.
        /// </summary>
        Session = 1,

        /// <summary>
        /// The TLV member exists across logoff. This must be deleting when it is no longer used.
        /// </summary>
        LocalMachine = 2,

        /// <summary>
        /// The TLV member exists across logoff and is synchronized across the domain.
        /// </summary>
        Enterprise = 3
    }
}
