// Stand-in for the engine: the UI namespace one script imports with `using` and takes no type from.
namespace UnityEngine.UI { internal class NamespaceHolder { } }
