// Stand-in for FairyGUI's UIPanel: a MonoBehaviour that builds a package component and puts it under GRoot.
using UnityEngine;

namespace FairyGUI
{
    public enum FitScreen
    {
        None,
        FitSize
    }

    public class UIPanel : MonoBehaviour
    {
        public string packageName;
        public string componentName;
        public FitScreen fitScreen;

        GComponent _ui;
        bool _created;

        // Built on first use when CreateUI has not run yet.
        public GComponent ui
        {
            get
            {
                if (!_created) CreateUI();
                return _ui;
            }
        }

        public void CreateUI()
        {
            if (_ui != null)
            {
                _ui.Dispose();
                _ui = null;
            }
            _created = true;
            _ui = UIPackage.CreateObject(packageName, componentName) as GComponent;
            if (_ui == null) return;
            _ui.name = componentName;
            if (fitScreen == FitScreen.FitSize) _ui.SetSize(GRoot.inst.width, GRoot.inst.height);
            // The component goes under GRoot here; FairyGUI's UIPanel keeps it in a container on
            // the panel's own GameObject.
            GRoot.inst.AddChild(_ui);
            _ui.visible = isActiveAndEnabled;
        }

        void Start()
        {
            if (!_created) CreateUI();
        }

        void OnEnable()
        {
            if (_ui != null) _ui.visible = true;
        }

        void OnDisable()
        {
            if (_ui != null) _ui.visible = false;
        }

        void OnDestroy()
        {
            if (_ui != null)
            {
                _ui.Dispose();
                _ui = null;
            }
        }
    }
}
