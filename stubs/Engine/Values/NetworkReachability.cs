// Stand-in for the Unity engine: NetworkReachability, the kinds of network connection.
namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }
}
