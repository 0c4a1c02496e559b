// Stand-in for FairyGUI's GComponent and GRoot: containers of GObjects; GRoot is the screen-sized root.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        readonly List<GObject> _children = new List<GObject>();

        internal override string DisplayName
        {
            get { return "GComponent"; }
        }

        public int numChildren
        {
            get { return _children.Count; }
        }

        public GObject AddChild(GObject child)
        {
            return AddChildAt(child, _children.Count);
        }

        public GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this)
            {
                _children.Remove(child);
            }
            else if (child.parent != null)
            {
                child.parent.RemoveChild(child);
            }
            // An index past the end is clamped to the end here, and a negative one makes
            // List.Insert throw; FairyGUI throws for any index outside 0 to numChildren.
            if (index > _children.Count) index = _children.Count;
            _children.Insert(index, child);
            child.parent = this;
            child.displayObject.SetParent(displayObject);
            return child;
        }

        public GObject RemoveChild(GObject child)
        {
            return RemoveChild(child, false);
        }

        public GObject RemoveChild(GObject child, bool dispose)
        {
            if (child == null || !_children.Remove(child)) return child;
            child.parent = null;
            if (dispose) child.Dispose();
            else child.displayObject.SetParent(null);
            return child;
        }

        // Null when the index is out of range.
        public GObject GetChildAt(int index)
        {
            // FairyGUI throws for an invalid index instead.
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        public GObject GetChild(string name)
        {
            foreach (GObject c in _children)
            {
                if (c.name == name) return c;
            }
            return null;
        }

        // A dotted path of child names, e.g. "hall.content_list.title".
        public GObject GetChildByPath(string path)
        {
            GComponent com = this;
            GObject obj = null;
            foreach (string part in path.Split('.'))
            {
                if (com == null) return null;
                obj = com.GetChild(part);
                if (obj == null) return null;
                com = obj as GComponent;
            }
            return obj;
        }

        /// <summary>
        /// Only children are tested, so a component never counts as hit itself; FairyGUI also hits
        /// an opaque component over its own area.
        /// </summary>
        internal override GObject HitTest(Vector2 globalPt)
        {
            if (!visible) return null;
            for (int i = _children.Count - 1; i >= 0; i--)
            {
                GObject hit = _children[i].HitTest(globalPt);
                if (hit != null) return hit;
            }
            return null;
        }

        public override void Dispose()
        {
            if (isDisposed) return;
            foreach (GObject c in _children.ToArray())
            {
                c.parent = null;
                c.Dispose();
            }
            _children.Clear();
            base.Dispose();
        }
    }

    public class GRoot : GComponent
    {
        static GRoot _inst;

        internal override string DisplayName
        {
            get { return "GRoot"; }
        }

        // Sized to the screen; its local space is screen space with y down.
        public static GRoot inst
        {
            get
            {
                if (_inst == null || _inst.displayObject.isDisposed)
                {
                    _inst = new GRoot();
                    _inst.name = "GRoot";
                    _inst.displayObject.SetParent(Stage.inst);
                }
                if (_inst.width != Screen.width || _inst.height != Screen.height) _inst.SetSize(Screen.width, Screen.height);
                return _inst;
            }
        }
    }
}
