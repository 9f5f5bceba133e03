// Stand-in for MetroFramework: namespaces that the project only imports.
namespace MetroFramework.Drawing
{
    internal static class NamespaceMarker
    {
    }
}

namespace MetroFramework.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace MetroFramework.Native
{
    internal static class NamespaceMarker
    {
    }
}
