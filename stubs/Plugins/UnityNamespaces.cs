// Stand-in for Unity packages the scripts import but whose members they don't use (uGUI and Unity
// Ads): the namespaces exist, empty, so that the imports compile.
namespace UnityEngine.UI { }
namespace UnityEngine.Advertisements { }
