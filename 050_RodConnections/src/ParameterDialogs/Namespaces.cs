// The namespaces the files of the readable version import (they name their types by namespaces no part holds:
// Bindings, DialogControls, Frames ...; their import of Commands is dropped: 001 names an alias Commands). The types those files use are the plug-in's own, imported by their
// names elsewhere; the namespaces are declared here so that their imports stand.
namespace Actions { }
namespace Common { }
namespace Infrastructure { }
namespace Topology { }
namespace Values { }
namespace Bindings { }
namespace DialogControls { }
namespace Frames { }
namespace Helpers { }
namespace Events { }
namespace Notifications { }
namespace WELBETOR.RalreRio.RodConnections.Storage.Model { }
namespace WELBETOR.RalreRio.Data.Models { }
