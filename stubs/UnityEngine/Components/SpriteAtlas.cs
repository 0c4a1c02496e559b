// Stand-in for UnityEngine.U2D's SpriteAtlas: a named list of sprites (GetSprite gives a Sprite or null).
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        internal readonly List<string> m_Names = new List<string>();
        readonly Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();

        /// <summary>
        /// Repeated calls return one cached Sprite with an empty texture and zero-size rect, while
        /// Unity's GetSprite returns a fresh clone of the packed sprite on each call.
        /// </summary>
        public Sprite GetSprite(string name)
        {
            if (name == null || !m_Names.Contains(name)) return null;
            if (!m_Sprites.TryGetValue(name, out Sprite s) || !IsAlive(s))
            {
                Texture2D tex = new Texture2D(0, 0) { name = this.name };
                s = Sprite.Create(tex, new Rect(0f, 0f, 0f, 0f), new Vector2(0.5f, 0.5f));
                s.name = name;
                m_Sprites[name] = s;
            }
            return s;
        }
    }
}
