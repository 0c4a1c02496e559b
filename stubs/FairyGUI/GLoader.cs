// Stand-in for FairyGUI's GLoader, GLoader3D and NTexture: url-driven loaders whose external loading subclasses override.
using UnityEngine;

namespace FairyGUI
{
    public class NTexture
    {
        public NTexture(Texture texture) : this(texture, new Rect(0f, 0f, texture.width, texture.height))
        {
        }

        public NTexture(Texture texture, Rect region)
        {
            nativeTexture = texture;
            this.region = region;
        }

        public NTexture(Sprite sprite) : this(sprite.texture, sprite.textureRect)
        {
        }

        public Texture nativeTexture { get; }
        public Rect region { get; }

        public int width
        {
            get { return (int)region.width; }
        }

        public int height
        {
            get { return (int)region.height; }
        }
    }

    public class GLoader : GObject
    {
        string _url;
        NTexture _texture;

        internal override string DisplayName
        {
            get { return "GLoader"; }
        }

        // Setting a url that is not a package url ("ui://...") runs LoadExternal.
        public string url
        {
            get { return _url; }
            set
            {
                if (_url == value) return;
                _url = value;
                _texture = null;
                // A package url leaves texture null here, whereas FairyGUI's GLoader loads the
                // item from the package.
                if (!string.IsNullOrEmpty(value) && !value.StartsWith(UIPackage.URL_PREFIX)) LoadExternal();
            }
        }

        public NTexture texture
        {
            get { return _texture; }
            set { _texture = value; }
        }

        // Loads a texture from Resources at the url.
        protected virtual void LoadExternal()
        {
            Texture2D tex = Resources.Load<Texture2D>(_url);
            if (tex != null) onExternalLoadSuccess(new NTexture(tex));
            else onExternalLoadFailed();
        }

        protected void onExternalLoadSuccess(NTexture texture)
        {
            _texture = texture;
        }

        protected void onExternalLoadFailed()
        {
            _texture = null;
        }
    }

    public class GLoader3D : GObject
    {
        string _url;
        protected GoWrapper _content;

        internal override string DisplayName
        {
            get { return "GLoader3D"; }
        }

        public GLoader3D()
        {
            _content = new GoWrapper();
            _content.SetParent(displayObject);
        }

        // Setting a url that is not a package url ("ui://...") drops the old model and runs LoadExternal.
        public string url
        {
            get { return _url; }
            set
            {
                if (_url == value) return;
                _url = value;
                GameObject old = _content.wrapTarget;
                if (old != null)
                {
                    _content.SetWrapTarget(null, false);
                    Object.Destroy(old);
                }
                // A package url leaves the loader empty here, whereas FairyGUI loads the item from
                // the package.
                if (!string.IsNullOrEmpty(value) && !value.StartsWith(UIPackage.URL_PREFIX)) LoadExternal();
            }
        }

        public GameObject wrapTarget
        {
            get { return _content.wrapTarget; }
        }

        public void SetWrapTarget(GameObject gameObject, bool cloneMaterial, int width, int height)
        {
            _content.SetWrapTarget(gameObject, cloneMaterial);
            SetSize(width, height);
        }

        // Instantiates the prefab at the url from Resources.
        protected virtual void LoadExternal()
        {
            GameObject prefab = Resources.Load<GameObject>(_url);
            if (prefab != null) _content.SetWrapTarget(Object.Instantiate(prefab), false);
        }
    }
}
