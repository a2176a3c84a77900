// Namespaces of the XFrame framework that the project's files import but take no type from.
// A namespace shows in another assembly only through a type, so each holds an empty internal one.
namespace XFrame.Common { internal static class NamespaceMarker { } }
namespace XFrame.Core { internal static class NamespaceMarker { } }
namespace XFrame.Core.Security { internal static class NamespaceMarker { } }
namespace XFrame.DBFrame { internal static class NamespaceMarker { } }
namespace XFrame.Data.Model { internal static class NamespaceMarker { } }
namespace XFrame.DataAccess.SQLHelper { internal static class NamespaceMarker { } }
namespace XFrame.DbBase { internal static class NamespaceMarker { } }
namespace XFrame.Http { internal static class NamespaceMarker { } }
namespace XFrame.Logging { internal static class NamespaceMarker { } }
namespace XFrame.Module.Template.BusinessRules { internal static class NamespaceMarker { } }
namespace XFrame.Module.Template.DataAccess { internal static class NamespaceMarker { } }
namespace XFrame.Platform { internal static class NamespaceMarker { } }
namespace XFrame.SmartDAO { internal static class NamespaceMarker { } }
namespace XFrame.Web { internal static class NamespaceMarker { } }
