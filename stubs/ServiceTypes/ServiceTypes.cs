// Stand-in for the service type assemblies whose names TechnologyBase's interfaces use
// (TiMachineProvider, TiMachineTemplateFacade, TiLttFacade). Only the names exist here.

namespace Valdano.MachineService.Types
{
    /// <summary>Metadata of a tool.</summary>
    public class TcToolMetaData { }

    /// <summary>Template of a tool.</summary>
    public class TcToolTemplate { }

    /// <summary>Template of a machine.</summary>
    public class TcMachineTemplate { }
}

namespace Valdano.DradaRio.Cell.TemplatePersistency
{
    /// <summary>Metadata of a stored template.</summary>
    public class TcTemplateMetadata { }

    /// <summary>An update of a machine template.</summary>
    public class TcUpdateMachineTemplate { }
}

namespace Valdano.LaserTechnologyService.Types
{
    /// <summary>A laser technology table of a cell.</summary>
    public class TcLttCellV3 { }

    /// <summary>A software version.</summary>
    public struct TsSoftwareVersion { }
}
