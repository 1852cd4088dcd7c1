// Stand-in for the namespaces the code imports but takes no type from; each needs one type to exist.
namespace UnityEngine.UI { internal static class EmptyNamespace_UnityEngineUI { } }
namespace UnityEngine.SceneManagement { internal static class EmptyNamespace_SceneManagement { } }
namespace UnityEngine.Networking { internal static class EmptyNamespace_Networking { } }
namespace Holoville.HOTween { internal static class EmptyNamespace_HOTween { } }
namespace DG.Tweening { internal static class EmptyNamespace_DGTweening { } }
namespace OptimizedXmlExtension { internal static class EmptyNamespace_OptimizedXmlExtension { } }
namespace RenmeVia { internal static class EmptyNamespace_RenmeVia { } }
namespace Mopsicus.Plugins { internal static class EmptyNamespace_MopsicusPlugins { } }
namespace CnControls { internal static class EmptyNamespace_CnControls { } }
