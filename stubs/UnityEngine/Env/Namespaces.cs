// Stand-in for the UnityEngine.Video / .Networking / .Scripting namespaces (Unity engine): src/ only imports them with `using`.
namespace UnityEngine.Video { internal static class Placeholder { } }
namespace UnityEngine.Networking { internal static class Placeholder { } }
namespace UnityEngine.Scripting { internal static class Placeholder { } }
