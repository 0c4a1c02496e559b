// Stand-in for FairyGUI's UIPackage and UIObjectFactory: packages are JSON descriptions of components loaded from Resources.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace FairyGUI
{
    public static class UIObjectFactory
    {
        static Type loaderType;
        static Type loader3DType;

        public static void SetLoaderExtension(Type type)
        {
            loaderType = type;
        }

        public static void SetLoader3DExtension(Type type)
        {
            loader3DType = type;
        }

        // Loaders are made of the registered extension types when set.
        internal static GObject NewObject(string type)
        {
            switch (type)
            {
                case "component": return new GComponent();
                case "button": return new GButton();
                case "list": return new GList();
                case "progress": return new GProgressBar();
                case "text": return new GTextField();
                case "graph": return new GGraph();
                case "loader": return loaderType != null ? (GObject)Activator.CreateInstance(loaderType) : new GLoader();
                case "loader3d": return loader3DType != null ? (GObject)Activator.CreateInstance(loader3DType) : new GLoader3D();
                // An unknown type throws here; FairyGUI's factory returns null for a type it does
                // not know.
                default: throw new Exception("FairyGUI: unknown object type '" + type + "'");
            }
        }
    }

    // Description: the TextAsset "{path}_fui" in Resources, {"name":"pkg","components":{"comp":{"width":..,"children":[..]}}}.
    public class UIPackage
    {
        public const string URL_PREFIX = "ui://";

        static readonly Dictionary<string, UIPackage> packagesByName = new Dictionary<string, UIPackage>();
        static readonly Dictionary<string, UIPackage> packagesByPath = new Dictionary<string, UIPackage>();

        readonly Dictionary<string, JsonElement> components = new Dictionary<string, JsonElement>();

        UIPackage(string name, string assetPath)
        {
            this.name = name;
            this.assetPath = assetPath;
        }

        public string name { get; }
        public string assetPath { get; }

        public static UIPackage AddPackage(string assetPath)
        {
            UIPackage pkg;
            if (packagesByPath.TryGetValue(assetPath, out pkg)) return pkg;
            TextAsset asset = Resources.Load<TextAsset>(assetPath + "_fui");
            if (asset == null) throw new Exception("FairyGUI: Cannot load ui package in '" + assetPath + "'");
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
            {
                JsonElement root = doc.RootElement;
                string pkgName = root.TryGetProperty("name", out JsonElement n) ? n.GetString() : assetPath.Substring(assetPath.LastIndexOf('/') + 1);
                pkg = new UIPackage(pkgName, assetPath);
                if (root.TryGetProperty("components", out JsonElement comps))
                {
                    foreach (JsonProperty c in comps.EnumerateObject()) pkg.components[c.Name] = c.Value.Clone();
                }
            }
            packagesByName[pkg.name] = pkg;
            packagesByPath[assetPath] = pkg;
            return pkg;
        }

        public static UIPackage GetByName(string name)
        {
            UIPackage pkg;
            return name != null && packagesByName.TryGetValue(name, out pkg) ? pkg : null;
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            if (pkg == null)
            {
                Debug.LogError("FairyGUI: package not found - " + pkgName);
                return null;
            }
            return pkg.CreateObject(resName);
        }

        public GObject CreateObject(string resName)
        {
            JsonElement def;
            if (!components.TryGetValue(resName, out def))
            {
                Debug.LogError("FairyGUI: resource not found - " + resName + " in " + name);
                return null;
            }
            GObject obj = UIObjectFactory.NewObject(Str(def, "type") ?? "component");
            obj.name = resName;
            Setup(obj, def);
            return obj;
        }

        // A child is {"name","type", optional "component" naming a description of this package, and properties}.
        GObject Build(JsonElement node)
        {
            string refName = Str(node, "component");
            JsonElement def = default;
            bool hasDef = refName != null && components.TryGetValue(refName, out def);
            if (refName != null && !hasDef) Debug.LogError("FairyGUI: resource not found - " + refName + " in " + name);
            string type = Str(node, "type") ?? (hasDef ? Str(def, "type") : null) ?? "component";
            GObject obj = UIObjectFactory.NewObject(type);
            if (hasDef) Setup(obj, def);
            Setup(obj, node);
            return obj;
        }

        void Setup(GObject obj, JsonElement e)
        {
            JsonElement v;
            if (e.TryGetProperty("name", out v)) obj.name = v.GetString();
            if (e.TryGetProperty("x", out v)) obj.x = v.GetSingle();
            if (e.TryGetProperty("y", out v)) obj.y = v.GetSingle();
            if (e.TryGetProperty("width", out v)) obj.width = v.GetSingle();
            if (e.TryGetProperty("height", out v)) obj.height = v.GetSingle();
            if (e.TryGetProperty("visible", out v)) obj.visible = v.GetBoolean();
            if (e.TryGetProperty("text", out v))
            {
                if (obj is GTextField tf) tf.text = v.GetString();
                else if (obj is GButton bt) bt.text = v.GetString();
            }
            if (obj is GProgressBar pb)
            {
                if (e.TryGetProperty("max", out v)) pb.max = v.GetDouble();
                if (e.TryGetProperty("value", out v)) pb.value = v.GetDouble();
            }
            if (obj is GList list)
            {
                if (e.TryGetProperty("layout", out v)) list.layout = (ListLayoutType)Enum.Parse(typeof(ListLayoutType), v.GetString());
                if (e.TryGetProperty("lineGap", out v)) list.lineGap = v.GetInt32();
                if (e.TryGetProperty("columnGap", out v)) list.columnGap = v.GetInt32();
            }
            if (obj is GComponent com && e.TryGetProperty("children", out v))
            {
                foreach (JsonElement child in v.EnumerateArray()) com.AddChild(Build(child));
            }
            if (e.TryGetProperty("url", out v))
            {
                if (obj is GLoader loader) loader.url = v.GetString();
                else if (obj is GLoader3D loader3D) loader3D.url = v.GetString();
            }
        }

        static string Str(JsonElement e, string key)
        {
            JsonElement v;
            return e.TryGetProperty(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
        }
    }
}
