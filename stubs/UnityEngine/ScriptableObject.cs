// Stand-in for the Unity engine: a plain base class for data assets, which Resources.Load creates.
namespace UnityEngine
{
    /// <summary>
    /// Base class for objects that hold data loaded from an asset.
    /// </summary>
    public class ScriptableObject
    {
    }
}
