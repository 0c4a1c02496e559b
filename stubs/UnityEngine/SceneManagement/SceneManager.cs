// Stand-in for UnityEngine.SceneManagement: scenes by name, built by callbacks the host registers (RegisterScene is host API, not Unity's).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }

        public string name => SceneManager.Get(m_Handle)?.name;

        internal GameObject[] GetRootGameObjects()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject go in PlayerLoop.LiveGameObjects())
                if (go.transform.m_Parent == null && go.m_Scene.m_Handle == m_Handle) r.Add(go);
            return r.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
        public bool Equals(Scene other) => m_Handle == other.m_Handle;
        public override bool Equals(object other) => other is Scene s && Equals(s);
        public override int GetHashCode() => m_Handle;
    }

    public static class SceneManager
    {
        internal class SceneData
        {
            public string name;
            public bool loaded;
        }

        static readonly Dictionary<string, Action> s_Registered = new Dictionary<string, Action>();
        static readonly Dictionary<int, SceneData> s_Scenes = new Dictionary<int, SceneData>();
        static int s_NextHandle = 1;
        static int s_Active;
        static int s_DontDestroy;

        // Host API: registers the callback that builds the named scene's objects.
        public static void RegisterScene(string name, Action build) => s_Registered[name] = build;

        internal static SceneData Get(int handle) => s_Scenes.TryGetValue(handle, out SceneData d) ? d : null;

        static Scene NewScene(string name)
        {
            int h = s_NextHandle++;
            s_Scenes[h] = new SceneData { name = name, loaded = true };
            return new Scene(h);
        }

        internal static Scene DontDestroyOnLoadScene
        {
            get
            {
                if (s_DontDestroy == 0) s_DontDestroy = NewScene("DontDestroyOnLoad").m_Handle;
                return new Scene(s_DontDestroy);
            }
        }

        // Objects made before any scene load belong to an untitled scene.
        public static Scene GetActiveScene()
        {
            if (s_Active == 0) s_Active = NewScene("Untitled").m_Handle;
            return new Scene(s_Active);
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!Registered(sceneName)) return;
            // Loads within the call, unlike Unity, where SceneManager.LoadScene completes on the
            // next frame; the new scene's objects exist as soon as this returns.
            Load(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Registered(sceneName)) return null;
            SceneLoadOperation op = new SceneLoadOperation(sceneName, mode);
            op.Start();
            return op;
        }

        static bool Registered(string sceneName)
        {
            if (sceneName != null && s_Registered.ContainsKey(sceneName)) return true;
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }

        // Single mode destroys the root objects of the loaded scenes (not those kept by DontDestroyOnLoad); the new scene's objects wake after its callback.
        internal static void Load(string sceneName, LoadSceneMode mode)
        {
            PlayerLoop.EnsureContext();
            if (mode == LoadSceneMode.Single)
            {
                foreach (var kv in new List<KeyValuePair<int, SceneData>>(s_Scenes))
                {
                    if (!kv.Value.loaded || kv.Key == s_DontDestroy) continue;
                    foreach (GameObject go in new Scene(kv.Key).GetRootGameObjects()) PlayerLoop.DestroyNow(go);
                    kv.Value.loaded = false;
                }
            }
            Scene scene = NewScene(sceneName);
            int previous = s_Active;
            s_Active = scene.m_Handle;
            PlayerLoop.BeginDefer();
            try
            {
                s_Registered[sceneName]?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                if (mode == LoadSceneMode.Additive && previous != 0 && Get(previous).loaded) s_Active = previous;
                PlayerLoop.EndDefer();
            }
        }

        internal static void ResetState()
        {
            s_Registered.Clear();
            s_Scenes.Clear();
            s_Active = 0;
            s_DontDestroy = 0;
        }

        // Loading is at once here, so progress stands at 0.9 (where Unity holds while allowSceneActivation is
        // false) from the start; the scene loads on the first frame that allows activation.
        sealed class SceneLoadOperation : AsyncOperation
        {
            readonly string m_Name;
            readonly LoadSceneMode m_Mode;

            public SceneLoadOperation(string name, LoadSceneMode mode) { m_Name = name; m_Mode = mode; progress = 0.9f; }

            internal override void Tick()
            {
                if (allowSceneActivation)
                {
                    Load(m_Name, m_Mode);
                    SetDone();
                }
            }
        }
    }
}
