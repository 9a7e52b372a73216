// Stand-in for the Unity engine: the player loop (life cycle, frames, coroutines, destroys and scene loads).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The engine's state and its frame. Objects and components are kept in creation order;
    /// assets (made inside Host.BuildAssets) are not listed and get no life cycle.
    /// </summary>
    internal static class Loop
    {
        internal const float step = 1f / 30f;

        internal static int lastId;
        internal static int epoch;
        internal static bool buildingAssets;
        internal static bool holding;
        internal static bool inFrame;
        internal static double fixedTime;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static string sceneName = "";

        /// <summary>
        /// Forgets everything: every existing object now compares equal to null.
        /// </summary>
        internal static void reset()
        {
            // Ends every object as quitting does, so OnDisable lets go of static events.
            foreach (GameObject go in objects.ToArray())
                if (go.alive && go.m_transform.m_parent == null) destroyNow(go);
            epoch++;
            buildingAssets = holding = inFrame = false;
            fixedTime = 0;
            objects.Clear();
            components.Clear();
            routines.Clear();
            destroyQueue.Clear();
            loads.Clear();
            scenes.Clear();
            pendingScene = null;
            sceneName = "";
        }

        /// <summary>
        /// Prints an exception of game code as one line, as Unity logs it and goes on.
        /// </summary>
        internal static void report(Exception e)
        {
            Console.Out.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        #region Life cycle
        /// <summary>
        /// The components of an object and its children, in creation order.
        /// </summary>
        internal static List<Component> subtree(GameObject go)
        {
            var list = new List<Component>();
            addTree(go, list);
            list.Sort((a, b) => a.id.CompareTo(b.id));
            return list;
        }

        private static void addTree(GameObject go, List<Component> list)
        {
            list.AddRange(go.components);
            foreach (Transform child in go.m_transform.children)
                addTree(child.gameObject, list);
        }

        /// <summary>
        /// Brings each component in line with its object's activation: Awake the first time it
        /// is active, then OnEnable / OnDisable as it turns on or off. Held back while a scene
        /// builder runs; never for assets.
        /// </summary>
        internal static void sync(List<Component> list)
        {
            if (holding) return;
            foreach (Component c in list)
            {
                if (!c.alive || c.m_gameObject.isAsset) continue;
                bool active = c.m_gameObject.activeInHierarchy;
                if (active && !c.awoken)
                {
                    c.awoken = true;
                    c.awake();
                    if (!c.alive) continue;
                    active = c.m_gameObject.activeInHierarchy;
                }
                if (active == c.on) continue;
                c.on = active;
                if (active)
                {
                    c.enable();
                }
                else
                {
                    stopRoutines(c);
                    c.disable();
                }
            }
        }

        internal static void destroyNow(Object obj)
        {
            if (obj == null) return;
            var go = obj as GameObject;
            if (go != null)
            {
                List<Component> list = subtree(go);
                foreach (Component c in list)
                    if (c.on) { c.on = false; stopRoutines(c); c.disable(); }
                if (go.m_transform.m_parent != null) go.m_transform.m_parent.children.Remove(go.m_transform);
                go.m_transform.m_parent = null;
                foreach (Component c in list)
                {
                    c.destroyed = true;
                    c.m_gameObject.destroyed = true;
                    objects.Remove(c.m_gameObject);
                    components.Remove(c);
                }
                return;
            }
            var component = obj as Component;
            if (component is Transform) return;
            if (component != null)
            {
                if (component.on) { component.on = false; stopRoutines(component); component.disable(); }
                component.m_gameObject.components.Remove(component);
                components.Remove(component);
            }
            obj.destroyed = true;
        }

        private static void flushDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                destroyNow(obj);
            }
        }

        /// <summary>
        /// Sends a message to every script that is on (active), kept objects included.
        /// </summary>
        internal static void broadcast(string message, params object[] args)
        {
            foreach (Component c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && mb.alive && mb.on) mb.send(message, args);
            }
        }
        #endregion

        #region Scenes
        /// <summary>
        /// Ends every object not kept, runs the scene's builder with the life cycle held back,
        /// then Awake / OnEnable for every active component in creation order.
        /// </summary>
        internal static void loadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.alive && go.m_transform.m_parent == null && !go.kept)
                    destroyNow(go);
            sceneName = name;
            holding = true;
            try { build(); }
            finally { holding = false; }
            sync(new List<Component>(components));
            flushDestroys();
        }

        /// <summary>
        /// The loads that fall due at the end of a frame: LoadScene calls of the frame, then
        /// asynchronous loads requested in an earlier frame and allowed to activate.
        /// </summary>
        private static void flushLoads()
        {
            while (true)
            {
                string next = pendingScene;
                pendingScene = null;
                AsyncOperation operation = null;
                if (next == null)
                    foreach (AsyncOperation op in loads)
                        if (op.allowSceneActivation && op.frame < Time.frameCount) { operation = op; next = op.scene; break; }
                if (next == null) return;
                if (operation != null) loads.Remove(operation);
                loadScene(next);
                if (operation != null) operation.done = true;
            }
        }
        #endregion

        #region Coroutines
        internal static Coroutine startRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (advance(co)) routines.Add(co);
            return co;
        }

        internal static void endRoutine(Coroutine co)
        {
            co.done = true;
            routines.Remove(co);
        }

        private static void stopRoutines(Component owner)
        {
            foreach (Coroutine co in routines.ToArray())
                if (co.owner == (object)owner) endRoutine(co);
        }

        /// <summary>
        /// Runs the routine to its next yield and notes what it waits for; false when it ended.
        /// </summary>
        private static bool advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { report(e); more = false; }
            if (!more) { co.done = true; return false; }
            object yielded = co.routine.Current;
            var seconds = yielded as WaitForSeconds;
            co.frame = Time.frameCount;
            co.until = seconds != null ? Time.now + seconds.seconds : 0;
            co.waitFor = seconds != null ? null : yielded;
            return true;
        }

        private static bool ready(Coroutine co)
        {
            if (Time.frameCount <= co.frame || Time.now < co.until) return false;
            if (co.waitFor is AsyncOperation) return ((AsyncOperation)co.waitFor).isDone;
            if (co.waitFor is WWW) return ((WWW)co.waitFor).isDone;
            if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
            return true;
        }

        private static void stepRoutines()
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner.alive) { endRoutine(co); continue; }
                if (ready(co) && !advance(co)) endRoutine(co);
            }
        }
        #endregion

        #region Frame
        /// <summary>
        /// One frame of 1/30 s: Starts, FixedUpdates, Updates, coroutines, LateUpdates, audio,
        /// then the end of the frame: destroys and scene loads.
        /// </summary>
        internal static void frame()
        {
            inFrame = true;
            try
            {
                Time.beginFrame();
                Input.beginFrame();
                MonoBehaviour[] scripts = scriptsOn();
                foreach (MonoBehaviour mb in scripts)
                    if (mb.alive && mb.on && !mb.started) { mb.started = true; mb.send("Start"); }
                while (fixedTime + Time.fixedDeltaTime <= Time.now + 1e-6)
                {
                    fixedTime += Time.fixedDeltaTime;
                    Time.inFixed = true;
                    try { call(scripts, "FixedUpdate"); }
                    finally { Time.inFixed = false; }
                }
                call(scripts, "Update");
                stepRoutines();
                call(scripts, "LateUpdate");
                foreach (Component c in components.ToArray())
                    if (c is AudioSource && c.alive && c.on) ((AudioSource)c).advance(step);
                flushDestroys();
                flushLoads();
            }
            finally
            {
                Input.endFrame();
                inFrame = false;
            }
        }

        private static MonoBehaviour[] scriptsOn()
        {
            var list = new List<MonoBehaviour>();
            foreach (Component c in components)
                if (c is MonoBehaviour && c.on) list.Add((MonoBehaviour)c);
            return list.ToArray();
        }

        private static void call(MonoBehaviour[] scripts, string message)
        {
            foreach (MonoBehaviour mb in scripts)
                if (mb.alive && mb.on && mb.started) mb.send(message);
        }
        #endregion
    }
}
