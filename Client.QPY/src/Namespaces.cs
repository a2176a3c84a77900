// Namespaces that the Client.QPY files import but take no type from. A namespace shows in an assembly only
// through a type, hence one empty internal class in each.
namespace Client.QPY.AppModel { internal static class NamespaceMarker { } }
namespace Client.QPY.DAL { internal static class NamespaceMarker { } }
namespace Zenberex.FrameWork.Serializer { internal static class NamespaceMarker { } }
namespace Zenberex.BelreMex.Contract.Task { internal static class NamespaceMarker { } }
namespace Zenberex.BelreMex.Contract.RemoteExceptions { internal static class NamespaceMarker { } }
namespace Zenberex.BelreMex.Contract.RemoteOperationData { internal static class NamespaceMarker { } }
namespace Zenberex.BelreMex.Contract.RemoteOperationData.Operator { internal static class NamespaceMarker { } }
namespace Zenberex.BelreMex.Contract.RemoteOperationData.Parameter { internal static class NamespaceMarker { } }
