// Namespaces that files of the check engine name only in `using` lines (no type from them is
// used). C# needs a type for a namespace to exist, so each holds one empty internal class.
namespace COM.Language { internal static class NamespaceMarker { } }
namespace EVNELOR.Action.Replace { internal static class NamespaceMarker { } }
namespace GALNOTO.Service.Langserver.Provider.Diagnostics { internal static class NamespaceMarker { } }
namespace GALNOTO.Config.Configurables { internal static class NamespaceMarker { } }
namespace GALNOTO.EVNELOR.Model.Action.Claims { internal static class NamespaceMarker { } }
namespace GALNOTO.EVNELOR.Model.Action.SpellCheck { internal static class NamespaceMarker { } }
