// Namespaces the scripts import with `using` but take no type from.
namespace UnityEngine.UI { internal class NamespaceHolder { } }
