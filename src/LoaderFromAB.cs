/*
 * Loads a GLoader image from an asset bundle by url and hands it to FairyGUI as an NTexture,
 * cached by sprite name in UIManager's shared _textureDict.
 */
using FairyGUI;
using UnityEngine;

public class LoaderFromAB : GLoader
{
    protected override void LoadExternal()
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(url)));
        Sprite sprite = GameObjectHelper.GetTextureInABPaths(StringHelper.GetSplitAB(url), StringHelper.StringToSplit(url)).GetSprite(StringHelper.StringToSplit(url)[0]);
        if (sprite != null)
        {
            // The y is flipped against the texture height: a 64-high rect at y 100 in a 512-high
            // texture gives 512 - 100 - 64 = 348.
            Rect showRect = new Rect(sprite.textureRect.x, sprite.texture.height - sprite.textureRect.y - sprite.textureRect.height, sprite.textureRect.width, sprite.textureRect.height);
            onExternalLoadSuccess(GetTexture(StringHelper.StringToSplit(url)[0], sprite, showRect));
        }
        else
        {
            onExternalLoadFailed();
        }
    }

    private NTexture GetTexture(string name, Sprite spriteObj, Rect tShowRect)
    {
        NTexture nTexture;
        // The cache is keyed only by name, so a cached entry is returned even when this sprite or
        // rect differ from the one first stored.
        if (UIManager.GetInstance()._textureDict.TryGetValue(name, out nTexture))
        {
            return nTexture;
        }
        NTexture backgroundImage = new NTexture(spriteObj.texture, tShowRect);
        UIManager.GetInstance()._textureDict.Add(name, backgroundImage);
        return backgroundImage;
    }
}
