// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): namespaces that the editors import but call nothing from. One empty type each, so
// that the imports resolve.
namespace ICSharpCode.AvalonEdit.Utils
{
    public static class NamespaceDoc { }
}

namespace ICSharpCode.AvalonEdit.Snippets
{
    public static class NamespaceDoc { }
}
