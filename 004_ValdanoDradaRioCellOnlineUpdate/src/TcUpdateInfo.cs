/*
 * Holds the contents of updateinfo.json: the offered version, the minimum installed version it can
 * update, the package files and the change log base name.
 */
using System;
using System.Collections.Generic;
using Valdano.DradaRio.Cell.TechnologyBase;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public class TcUpdateInfo
    {
        public TcPackageVersion MinVersion { get; set; }
        public TcPackageVersion UpdateVersion { get; set; }
        public string PackageId { get; set; }
        public List<TcPackageInfo> Packages { get; set; }
        public DateTime ReleaseDate { get; set; }
        public string ChangeLogName { get; set; }
    }
}
