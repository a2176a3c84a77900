// Namespaces of Zenberex.VCS_SAAS.Common that Zenberex.VCS_SAAS.BLL's files import but take no type from.
// A namespace shows in another assembly only through a type, so each holds an empty internal one.
namespace Zenberex.VCS_SAAS.Common.config { internal static class NamespaceMarker { } }
namespace Zenberex.VCS_SAAS.Common.Helper { internal static class NamespaceMarker { } }
namespace Zenberex.VCS_SAAS.Common.JDcomm { internal static class NamespaceMarker { } }
namespace Zenberex.VCS_SAAS.Common.Manager { internal static class NamespaceMarker { } }
namespace Zenberex.VCS_SAAS.Common.Validator { internal static class NamespaceMarker { } }
