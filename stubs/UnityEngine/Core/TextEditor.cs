// Stand-in for UnityEngine's TextEditor: a text holder over one process-wide clipboard.
namespace UnityEngine
{
    public class TextEditor
    {
        internal static string s_Clipboard = "";

        public string text = "";
        public int cursorIndex;
        public int selectIndex;

        public string SelectedText
        {
            get
            {
                int a = System.Math.Min(cursorIndex, selectIndex), b = System.Math.Max(cursorIndex, selectIndex);
                a = System.Math.Max(0, System.Math.Min(a, text.Length));
                b = System.Math.Max(0, System.Math.Min(b, text.Length));
                return text.Substring(a, b - a);
            }
        }

        public bool hasSelection => cursorIndex != selectIndex;

        public void SelectAll() { selectIndex = 0; cursorIndex = text?.Length ?? 0; }
        public void OnFocus() => SelectAll();

        /// <summary>
        /// With no selection this sets the clipboard to an empty string; Unity's Copy returns early
        /// and leaves the clipboard alone, and it writes the system clipboard, not a static string.
        /// </summary>
        public void Copy()
        {
            lock (typeof(TextEditor)) s_Clipboard = SelectedText;
        }

        public bool Paste()
        {
            string clip;
            lock (typeof(TextEditor)) clip = s_Clipboard;
            if (string.IsNullOrEmpty(clip)) return false;
            DeleteSelection();
            text = (text ?? "").Insert(cursorIndex, clip);
            cursorIndex += clip.Length;
            selectIndex = cursorIndex;
            return true;
        }

        public bool DeleteSelection()
        {
            if (!hasSelection) return false;
            int a = System.Math.Min(cursorIndex, selectIndex), b = System.Math.Max(cursorIndex, selectIndex);
            text = text.Remove(a, b - a);
            cursorIndex = selectIndex = a;
            return true;
        }
    }
}
