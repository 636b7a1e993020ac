// Stands in for the DevComponents DotNetBar library: the parts import these two namespaces but use none
// of their types, so each holds only a marker that makes the namespace exist.
namespace DevComponents.DotNetBar.Bookmark
{
	internal static class NamespaceMarker
	{
	}
}

namespace DevComponents.Editors
{
	internal static class NamespaceMarker
	{
	}
}
