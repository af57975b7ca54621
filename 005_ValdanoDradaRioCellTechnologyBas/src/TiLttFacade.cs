using System.Collections.Generic;
using Valdano.LaserTechnologyService.Types;
using Valdano.DradaRio.Cell.TemplatePersistency;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// This provides access to laser technology tables. The Service_Error_*Ltt message ids name
    /// failures of these operations.
    /// </summary>
    public interface TiLttFacade
    {
        /// <summary>
        /// Gets the ltts.
        /// </summary>
        /// <param name="predicate">if not null will be applied at the ltts</param>
        /// <returns></returns>
        IEnumerable<TcLttCellV3> GetLtts(System.Func<TcLttCellV3, bool> predicate);

        /// <summary>
        /// Gets the ltts.
        /// </summary>
        IEnumerable<TcLttCellV3> GetLtts();

        /// <summary>
        /// Gets the software versions
        /// </summary>
        /// <param name="laserGroup">The laser group.</param>
        IEnumerable<string> GetSoftwareVersions(string laserGroup);

        /// <summary>
        /// Gets the ltts for laser group.
        /// </summary>
        /// <param name="laserGroup">The laser group.</param>
        /// <param name="softwareVersion">The software version.</param>
        /// <returns></returns>
        IEnumerable<TcLttCellV3> GetLttsForLaserGroup(string laserGroup, TsSoftwareVersion softwareVersion);

        /// <summary>
        /// duplicates the ltt
        /// </summary>
        /// <param name="ltt">the ltt to be copied</param>
        /// <param name="duplicateName">the new name (name of the original ltt is used if null)</param>
        /// <returns>the new ltt</returns>
        TcLttCellV3 Duplicate(TcLttCellV3 ltt, string duplicateName = null);

        /// <summary>
        /// deletes the ltt
        /// </summary>
        /// <param name="ltt"></param>
        void Delete(TcLttCellV3 ltt);

        /// <summary>
        /// updates the specified ltt in the database, e.g. after change the process parameter values
        /// </summary>
        /// <param name="ltt">The LTT.</param>
        void Update(TcLttCellV3 ltt);
    }
}
