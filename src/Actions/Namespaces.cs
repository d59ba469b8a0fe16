// The namespaces the files with readable names import (they name their types by namespaces no part holds:
// Bindings, DialogControls, Frames ...; Commands and DialogControls are not declared here: 001 names an alias Commands, 006 a class ParameterDialogs.DialogControls). The types those files use are the plug-in's own, imported by their
// names elsewhere; the namespaces are declared here so that their imports stand.
namespace Actions { }
namespace Common { }
namespace Infrastructure { }
namespace Topology { }
namespace Values { }
namespace Bindings { }
namespace Frames { }
namespace Helpers { }
namespace Events { }
namespace Notifications { }
namespace WELBETOR.RalreRio.RodConnections.Storage.Model { }
namespace WELBETOR.RalreRio.Data.Models { }
