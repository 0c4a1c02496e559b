/*
 * Loads a prefab from an asset bundle by url, instantiates a copy and makes it the wrapped 3D
 * content of this GLoader3D, placed 1000 units along z, turned 180 degrees about y and scaled 100
 * times.
 */
using FairyGUI;
using UnityEngine;

public class LoaderFromAB3D : GLoader3D
{
    protected override void LoadExternal()
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(url)));
        GameObject gameObj = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(url), StringHelper.StringToSplit(url));

        if (gameObj != null)
        {
            GameObject copyObj = GameObject.Instantiate(gameObj);

            if (_content.wrapTarget == null)
            {
                copyObj.transform.localPosition = new Vector3(0, 0, 1000);
                copyObj.transform.eulerAngles = new Vector3(0, 180, 0);
                copyObj.transform.localScale = new Vector3(100, 100, 100);
                // The copy is named after the last element of the array StringHelper.StringToSplit
                // returns for url.
                copyObj.name = StringHelper.StringToSplit(url)[StringHelper.StringToSplit(url).Length - 1];
                _content.SetWrapTarget(copyObj, true);
            }
        }
    }
}
