/*
 * Describes one installable package file from updateinfo.json: its id, offered version and file
 * name.
 */
using Valdano.DradaRio.Cell.TechnologyBase;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public class TcPackageInfo
    {
        public string Id { get; set; }
        public TcPackageVersion Version{ get; set; }
        public string FileName { get; set; }
    }
}
