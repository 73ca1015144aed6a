// Stand-in for namespaces the game imports with nothing used from them (SimpleJSON, Common, Bubbbbles.Data,
// UnityEngine.Networking): a namespace of another assembly can only be imported when it holds a type.
namespace SimpleJSON { internal static class Namespace { } }

namespace Common { internal static class Namespace { } }

namespace Bubbbbles.Data { internal static class Namespace { } }

namespace UnityEngine.Networking { internal static class Namespace { } }
