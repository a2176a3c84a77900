// Plain stand-in of the Stimulsoft engine for this project (no renderer here; it prints by writing
// rows to a text file). BarCode/Client.QPY only import these namespaces; a namespace shows in an assembly only
// through a type, hence one empty internal class in each.
namespace Stimulsoft.Report.Components
{
    internal static class NamespaceMarker { }
}

namespace Stimulsoft.Report.Dictionary
{
    internal static class NamespaceMarker { }
}

namespace Stimulsoft.Report.Export
{
    internal static class NamespaceMarker { }
}
