// Stand-in for the Unity engine: SceneManager, Scene and AsyncOperation (scenes are builders registered with the host).
namespace UnityEngine
{
    /// <summary>
    /// A pending scene load; yielding it waits until the scene is loaded.
    /// </summary>
    public class AsyncOperation
    {
        internal string scene;
        internal int frame;
        internal bool done;

        /// <summary>
        /// While false the load waits.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get { return done; } }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loads the scenes registered with Host.RegisterScene.
    /// </summary>
    public static class SceneManager
    {
        /// <summary>
        /// Loads at the end of the frame, or at once when called outside a frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (Loop.inFrame)
                Loop.pendingScene = sceneName;
            else
                Loop.loadScene(sceneName);
        }

        /// <summary>
        /// Loads at the end of a later frame than this one, once allowSceneActivation is true.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { scene = sceneName, frame = Time.frameCount };
            Loop.loads.Add(operation);
            return operation;
        }
    }
}
