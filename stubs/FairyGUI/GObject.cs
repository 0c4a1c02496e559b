// Stand-in for FairyGUI's GObject: a UI node with name, position, size, visibility and coordinate conversions.
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        float _x;
        float _y;
        float _z;
        float _width;
        float _height;
        bool _visible = true;
        EventListener _onClick;

        public string name = "";

        public GObject()
        {
            displayObject = new DisplayObject(DisplayName);
        }

        internal virtual string DisplayName
        {
            get { return "GObject"; }
        }

        public DisplayObject displayObject { get; }

        public GComponent parent { get; internal set; }

        public bool isDisposed { get; private set; }

        public float x
        {
            get { return _x; }
            set { SetXY(value, _y); }
        }

        public float y
        {
            get { return _y; }
            set { SetXY(_x, value); }
        }

        public Vector2 xy
        {
            get { return new Vector2(_x, _y); }
            set { SetXY(value.x, value.y); }
        }

        public Vector3 position
        {
            get { return new Vector3(_x, _y, _z); }
            set
            {
                _z = value.z;
                SetXY(value.x, value.y);
            }
        }

        public void SetXY(float xv, float yv)
        {
            _x = xv;
            _y = yv;
            if (!displayObject.isDisposed) displayObject.cachedTransform.localPosition = new Vector3(_x, -_y, _z);
        }

        public float width
        {
            get { return _width; }
            set { SetSize(value, _height); }
        }

        public float height
        {
            get { return _height; }
            set { SetSize(_width, value); }
        }

        public Vector2 size
        {
            get { return new Vector2(_width, _height); }
            set { SetSize(value.x, value.y); }
        }

        /// <summary>
        /// Only the two numbers are stored here; FairyGUI's SetSize also resizes the display object
        /// and passes the change on through relations.
        /// </summary>
        public void SetSize(float wv, float hv)
        {
            _width = wv;
            _height = hv;
        }

        public bool visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (!displayObject.isDisposed) displayObject.gameObject.SetActive(value);
            }
        }

        public EventListener onClick
        {
            get { return _onClick ?? (_onClick = new EventListener(this, "onClick")); }
        }

        public GComponent asCom { get { return this as GComponent; } }
        public GButton asButton { get { return this as GButton; } }
        public GList asList { get { return this as GList; } }
        public GLoader asLoader { get { return this as GLoader; } }
        public GLoader3D asLoader3D { get { return this as GLoader3D; } }
        public GTextField asTextField { get { return this as GTextField; } }
        public GProgressBar asProgress { get { return this as GProgressBar; } }
        public GGraph asGraph { get { return this as GGraph; } }

        // Global space is the screen with y growing downward; each parent adds its offset.
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            // Sums plain x and y offsets up the parent chain, GRoot included, so scale, rotation
            // and pivot play no part, unlike FairyGUI; the point (1, 1) in a child at (10, 5)
            // inside a parent at (100, 50) under a root at (0, 0) gives (111, 56).
            GObject o = this;
            while (o != null)
            {
                pt.x += o._x;
                pt.y += o._y;
                o = o.parent;
            }
            return pt;
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            Vector2 origin = LocalToGlobal(new Vector2(0f, 0f));
            return new Vector2(pt.x - origin.x, pt.y - origin.y);
        }

        public Vector2 LocalToRoot(Vector2 pt, GRoot r)
        {
            return (r ?? GRoot.inst).GlobalToLocal(LocalToGlobal(pt));
        }

        public Vector2 RootToLocal(Vector2 pt, GRoot r)
        {
            return GlobalToLocal((r ?? GRoot.inst).LocalToGlobal(pt));
        }

        // The object whose area holds the global point, or null.
        internal virtual GObject HitTest(Vector2 globalPt)
        {
            if (!_visible) return null;
            Vector2 p = GlobalToLocal(globalPt);
            return p.x >= 0f && p.y >= 0f && p.x < _width && p.y < _height ? this : null;
        }

        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            if (parent != null) parent.RemoveChild(this);
            displayObject.Dispose();
        }
    }
}
