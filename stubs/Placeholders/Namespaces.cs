// Stand-in for outside namespaces that src/ only imports with `using` (LitJson, DragonBones, SevenZip and others): one placeholder type each.
namespace LitJson { internal static class Placeholder { } }
namespace DragonBones { internal static class Placeholder { } }
namespace SevenZip { internal static class Placeholder { } }
namespace A.Plugins { internal static class Placeholder { } }
namespace NativeElement { internal static class Placeholder { } }
namespace Common.UI { internal static class Placeholder { } }
namespace Common.Debugger { internal static class Placeholder { } }
namespace Assets.Scripts.Extends { internal static class Placeholder { } }
namespace cfg.tables { internal static class Placeholder { } }
namespace com.proxy { internal static class Placeholder { } }
