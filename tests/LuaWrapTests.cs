/*
 * Exercises the ABResources and UIManager wraps from Lua. It loads a bundle together with its
 * dependency, reads and unloads assets, builds and hides a FairyGUI panel, converts points between
 * root and local space, and runs a tween whose completion calls a Lua global by name. It also
 * checks the wrap error messages seen through pcall.
 */
using DG.Tweening;
using FairyGUI;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// Lua drives ABResources and UIManager through the objects Singleton_ABResources and
/// Singleton_UIManager hand out.
/// </summary>
public class LuaWrapTests
{
    [Fact]
    public void LuaLoadsReadsAndUnloadsBundlesThroughABResources()
    {
        Game.Start();
        // Loading Sample_Item.ab also loads sample_base.ab. DebugString lists each bundle
        // lowercased with a count of 1, mixed-case names still resolve, and luas_lua.ab is
        // readable the same way.
        Assert.Equal("1 1|Item (UnityEngine.GameObject)|true|sample_item.ab (UnityEngine.AssetBundle)|true", Game.Lua(
            "local ab = Singleton_ABResources.GetInstance() ab:LoadBundle('Sample_Item.ab') local s = ab:DebugString() " +
            "return s:match('sample_base.ab:(%d+)') .. ' ' .. s:match('sample_item.ab:(%d+)') .. '|' .. tostring(ab:GetAsset('sample_item.ab', 'Item')) " +
            ".. '|' .. tostring(ab:GetAsset('Sample_Base.ab', 'note') ~= nil) .. '|' .. tostring(ab:GetAssetBundle('sample_item.ab')) " +
            ".. '|' .. tostring(ab:GetAsset('luas_lua.ab', 'game/log.lua') ~= nil)"));
        // The asset loaded from Lua is the same one C# reads directly.
        Assert.Equal("base note", ((TextAsset)APP.ABResources.GetAsset("sample_base.ab", "note")).text);

        // Unloading the item bundle also drops its base, so neither bundle appears in DebugString
        // and the asset lookup gives nil.
        Assert.Equal("nil nil nil", Game.Lua(
            "local ab = Singleton_ABResources.GetInstance() ab:UnloadBundle('sample_item.ab') local s = ab:DebugString() " +
            "return tostring(s:match('sample_item.ab:')) .. ' ' .. tostring(s:match('sample_base.ab:')) .. ' ' .. tostring(ab:GetAsset('sample_item.ab', 'Item'))"));
        Assert.NotNull(ABResources.AssetBundleManifestObject);
        // The static manifest property hands Lua the same userdata on each read.
        Assert.Equal("true", Game.Lua("return tostring(rawequal(ABResources.AssetBundleManifestObject, ABResources.AssetBundleManifestObject))"));
    }

    [Fact]
    public void LuaBuildsPanelsConvertsPointsAndGetsTweenCallbacksThroughUIManager()
    {
        Game.Start();
        // Creating 'Main' twice returns the same Lua object. HidePanel with false leaves the panel
        // alive and visible, as checked below.
        Assert.Equal("true", Game.Lua(
            "local ui = Singleton_UIManager.GetInstance() lw_main = ui:CreateUIToPanel('Main') " +
            "ui:HidePanel('Main', false) return tostring(rawequal(lw_main, ui:CreateUIToPanel('Main')))"));
        GameObject panel = GameObject.Find("Main");
        Assert.Equal(5, panel.layer);
        GComponent main = panel.GetComponent<UIPanel>().ui;
        Assert.True(main.visible);
        Assert.Same(GRoot.inst, main.parent);

        // The root is shifted by (10,20): global (0,0) becomes local (-10,-20), and local (0,0)
        // becomes global (10,20). The offset is reset afterwards so that later steps see none.
        GRoot.inst.SetXY(10, 20);
        Assert.Equal("-10 -20|10 20|" + Screen.width, Game.Lua(
            "local ui = Singleton_UIManager.GetInstance() local a, b = ui:GlobalToLocal(0, 0), ui:LocalToGlobal(0, 0) " +
            "return string.format('%g %g|%g %g|%d', a.x, a.y, b.x, b.y, ui:ScreenWidth())"));
        GRoot.inst.SetXY(0, 0);

        GameObject obj = new GameObject("LuaTweened");
        Game.CallLua("lw_take", "function lw_take(go) lw_go = go lw_done = 0 end", obj);
        // The completion callback is named by its global name 'lw_rotated', and the ease is passed
        // as Ease.Linear's int value.
        Game.Lua("function lw_rotated() lw_done = lw_done + 1 end " +
                 "Singleton_UIManager.GetInstance():TweenDORotate(lw_go, 0, 90, 0, 0.2, " + (int)Ease.Linear + ", 'lw_rotated') return ''");
        Assert.Equal("0", Game.Lua("return tostring(lw_done)"));
        // After eight frames, the 0.2-second tween is expected to have finished and called
        // lw_rotated once.
        Game.Frames(8);
        Assert.Equal("1", Game.Lua("return tostring(lw_done)"));
        Assert.Equal(90f, obj.transform.eulerAngles.y, 2);

        // HidePanel with true disposes the panel's component, which is checked after one frame.
        Game.Lua("Singleton_UIManager.GetInstance():HidePanel('Main', true) return ''");
        Game.Frames(1);
        Assert.True(main.isDisposed);
        Object.Destroy(obj);
    }

    [Fact]
    public void WrongArgumentsGiveTheWrapMessagesThroughPcall()
    {
        Game.Start();
        // Err runs the call under pcall with both singletons in locals and returns "ok error" as
        // text.
        string Err(string call) => Game.Lua("local ui, ab = Singleton_UIManager.GetInstance(), Singleton_ABResources.GetInstance() " +
            "local ok, e = pcall(function() " + call + " end) return tostring(ok) .. ' ' .. tostring(e)");

        // Calls with missing arguments or tables in place of objects hit the general
        // invalid-arguments message of the method.
        Assert.Contains("invalid arguments to method: UIManager.TweenDORotate", Err("ui:TweenDORotate(nil, 0, 0, 0, 1)"));
        Assert.Contains("invalid arguments to method: UIManager.TweenCameraDOPosition", Err("ui:TweenCameraDOPosition({}, {})"));
        // Two arguments plus the instance reach the wrap as 3.
        Assert.Contains("no overload for method takes '3' arguments", Err("ab:LoadBundle('a', 'b')"));
        // The GameObject parameter is #2 because #1 is the UIManager instance.
        Assert.Contains("bad argument #2 (UnityEngine.GameObject expected, got ABResources)", Err("ui:SetFUI3DObjectPosition(ab, 0, 0, 0)"));
        Assert.Contains("bad argument #2 (number expected, got string)", Err("ui:GlobalToLocal('x', 0)"));
        // A dot call puts ab in the instance slot, so #1 fails the UIManager type check.
        Assert.Contains("bad argument #1 (UIManager expected, got ABResources)", Err("ui.ScreenWidth(ab)"));
        // The C# exception of an unload without a load comes back as the Lua error.
        Assert.Contains("not found assetBundle: never_loaded.ab", Err("ab:UnloadBundle('never_loaded.ab')"));
    }
}
