// Stand-in: the JSON namespace one script imports with `using` and takes no type from.
namespace SimpleJson { internal class NamespaceHolder { } }
