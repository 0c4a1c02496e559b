// Stand-in for FairyGUI's widgets (GButton, GList, GProgressBar, GTextField, GGraph): state holders in the GObject tree.
using UnityEngine;

namespace FairyGUI
{
    public class GButton : GComponent
    {
        internal override string DisplayName
        {
            get { return "GButton"; }
        }

        public string title { get; set; } = "";

        public string text
        {
            get { return title; }
            set { title = value; }
        }

        // A button is hit over its own area when no child is.
        internal override GObject HitTest(Vector2 globalPt)
        {
            if (!visible) return null;
            GObject hit = base.HitTest(globalPt);
            if (hit != null) return hit;
            Vector2 p = GlobalToLocal(globalPt);
            return p.x >= 0f && p.y >= 0f && p.x < width && p.y < height ? this : null;
        }
    }

    public enum ListLayoutType
    {
        SingleColumn,
        SingleRow
    }

    public class ScrollPane
    {
        public float posX { get; set; }
        public float posY { get; set; }
    }

    public class GList : GComponent
    {
        internal override string DisplayName
        {
            get { return "GList"; }
        }

        public ListLayoutType layout { get; set; } = ListLayoutType.SingleColumn;
        public int lineGap { get; set; }
        public int columnGap { get; set; }
        public ScrollPane scrollPane { get; } = new ScrollPane();
    }

    public class GProgressBar : GComponent
    {
        internal override string DisplayName
        {
            get { return "GProgressBar"; }
        }

        public double value { get; set; }
        public double max { get; set; } = 100;
    }

    public class GTextField : GObject
    {
        internal override string DisplayName
        {
            get { return "GTextField"; }
        }

        public string text { get; set; } = "";
    }

    public class GGraph : GObject
    {
        internal override string DisplayName
        {
            get { return "GGraph"; }
        }
    }
}
