// Stand-in for FairyGUI's display layer (DisplayObject, GoWrapper, Stage): each node owns a plain scene GameObject.
using UnityEngine;

namespace FairyGUI
{
    public class DisplayObject
    {
        public DisplayObject(string name)
        {
            gameObject = new GameObject(name);
            Object.DontDestroyOnLoad(gameObject);
        }

        public GameObject gameObject { get; }

        public Transform cachedTransform
        {
            get { return gameObject.transform; }
        }

        public bool isDisposed
        {
            // Unity's null check on the GameObject turns true only once the deferred
            // Object.Destroy has run at the end of the frame, so this stays false right after
            // Dispose; FairyGUI reports disposed at once.
            get { return gameObject == null; }
        }

        internal void SetParent(DisplayObject parent)
        {
            if (isDisposed) return;
            if (parent == null)
            {
                gameObject.transform.SetParent(null, false);
                Object.DontDestroyOnLoad(gameObject);
            }
            else
            {
                gameObject.transform.SetParent(parent.cachedTransform, false);
            }
        }

        public virtual void Dispose()
        {
            if (!isDisposed) Object.Destroy(gameObject);
        }
    }

    // Holds a 3D GameObject inside the UI tree.
    public class GoWrapper : DisplayObject
    {
        GameObject _wrapTarget;

        public GoWrapper() : base("GoWrapper")
        {
        }

        public GoWrapper(GameObject go) : base("GoWrapper")
        {
            SetWrapTarget(go, false);
        }

        public GameObject wrapTarget
        {
            get { return _wrapTarget; }
            set { SetWrapTarget(value, false); }
        }

        // The target keeps its local position, rotation and scale under the wrapper.
        public void SetWrapTarget(GameObject target, bool cloneMaterial)
        {
            if (_wrapTarget != null && _wrapTarget != target) _wrapTarget.transform.SetParent(null, false);
            _wrapTarget = target;
            if (target == null) return;
            target.transform.SetParent(cachedTransform, false);
            if (cloneMaterial)
            {
                foreach (Renderer r in target.GetComponentsInChildren<Renderer>(true))
                {
                    Material[] mats = r.sharedMaterials;
                    for (int i = 0; i < mats.Length; i++)
                    {
                        if (mats[i] != null) mats[i] = new Material(mats[i]);
                    }
                    r.sharedMaterials = mats;
                }
            }
        }
    }

    public class Stage : DisplayObject
    {
        static Stage _inst;

        Stage() : base("Stage")
        {
        }

        public static Stage inst
        {
            get
            {
                if (_inst == null || _inst.isDisposed) _inst = new Stage();
                return _inst;
            }
        }

        // The display object under the pointer: the top visible UI object at Input.mousePosition.
        public DisplayObject touchTarget
        {
            get
            {
                Vector3 mouse = Input.mousePosition;
                GObject hit = GRoot.inst.HitTest(new Vector2(mouse.x, Screen.height - mouse.y));
                return hit == null ? null : hit.displayObject;
            }
        }
    }
}
