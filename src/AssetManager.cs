/*
 * Name-keyed prefab registry: AddPrefab inserts or replaces an entry, and GetPrefab returns it as
 * a GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetManager : Singleton<AssetManager>
{
    private static Dictionary<string, Object> mPrefabs = new Dictionary<string, Object>();

    public void AddPrefab(string key, Object obj)
    {
        if (mPrefabs.ContainsKey(key))
        {
            mPrefabs[key] = obj;
        }
        else
        {
            mPrefabs.Add(key, obj);
        }
        Debug.Log("====AssetManager AddPrefabs====key:" + key + "   obj:" + obj);
    }

    public GameObject GetPrefab(string key)
    {
        // Returns null for an unknown key and also for a stored object that is not a GameObject,
        // because as yields null.
        if (mPrefabs.ContainsKey(key)) return mPrefabs[key] as GameObject;
        Debug.Log("没有对应Key值:" + key);
        return null;
    }

}
