// Namespaces that the BarCode files import but take no type from. A namespace shows in an assembly only
// through a type, hence one empty internal class in each.
namespace Zenberex.BelreMex.Contract.ModService { internal static class NamespaceMarker { } }
