// Namespaces that the game's sources import with a using directive but take no type from. A namespace with
// no type does not reach another assembly, so each holds one internal placeholder type; none of their
// libraries is part of this build.
namespace DG.Tweening { internal static class NamespaceHolder { } }
namespace Holoville.HOTween.Core { internal static class NamespaceHolder { } }
namespace MEC { internal static class NamespaceHolder { } }
namespace MyBox { internal static class NamespaceHolder { } }
namespace Yarn.Unity.Example { internal static class NamespaceHolder { } }
namespace OneSky { internal static class NamespaceHolder { } }
namespace SimpleJSON { internal static class NamespaceHolder { } }
namespace ArabicSupport { internal static class NamespaceHolder { } }
namespace DarkTonic.MasterAudio { internal static class NamespaceHolder { } }
namespace AssetBundles { internal static class NamespaceHolder { } }
namespace P31RestKit { internal static class NamespaceHolder { } }
namespace P31.Utility { internal static class NamespaceHolder { } }
namespace MetaTall { internal static class NamespaceHolder { } }
namespace Ninja.Analytics { internal static class NamespaceHolder { } }
namespace Mg3.Kernel { internal static class NamespaceHolder { } }
namespace Mg3.Inventory { internal static class NamespaceHolder { } }
namespace Mg3.TowerGrid { internal static class NamespaceHolder { } }
namespace Mg3.Quest { internal static class NamespaceHolder { } }
namespace Match3.Utilities { internal static class NamespaceHolder { } }
namespace EvtaVik.CameraUtil { internal static class NamespaceHolder { } }
namespace EvtaVik.Platform.Core { internal static class NamespaceHolder { } }
namespace DataVersioning { internal static class NamespaceHolder { } }
namespace DataSchema { internal static class NamespaceHolder { } }
namespace Sequence { internal static class NamespaceHolder { } }
namespace FluffyUnderware.DevTools.Extensions { internal static class NamespaceHolder { } }
