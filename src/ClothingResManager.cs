/*
 * Lazily created singleton that keeps asset bundle info keyed by int id. Adding a duplicate id
 * returns false and keeps the old entry, and a missing id reads back as
 * default(S_AssetBundleInfo). Deleting and clearing call Unload(true) on ab_0 and ab_1, which also
 * destroys objects loaded from those bundles, before the entry is removed.
 * ClearAllAssetBundle(false) skips ids that GameData.IsUsed reports, and true unloads everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClothingResManager : MonoBehaviour
{
    private static ClothingResManager pInit = null;
    private Dictionary<int, S_AssetBundleInfo> AssetBundleList = new Dictionary<int, S_AssetBundleInfo>();
	
	public static ClothingResManager GetInit()
    {
        // The first call creates a host GameObject, and later calls reuse that instance.
        if (pInit == null)
        {
            GameObject obj = new GameObject("ClothingResManager");
            pInit = obj.AddComponent<ClothingResManager>();
        }

        return pInit;
    }
	
	//添加
	public bool AddAssetBundleInfo(int id,S_AssetBundleInfo info)
	{
		if (!AssetBundleList.ContainsKey(id))
		{
			AssetBundleList.Add(id,info);
			
			return true;
		}
		
		return false;
	}
	
	//读取
	public S_AssetBundleInfo GetAssetBundleInfo(int id)
	{
		if (AssetBundleList.ContainsKey(id))
		{
			return AssetBundleList[id];
		}
		
		return default(S_AssetBundleInfo);
	}
	
	//删除
	public bool DelAssetBundleInfo(int id)
	{
		if (AssetBundleList.ContainsKey(id))
		{
			S_AssetBundleInfo info = AssetBundleList[id];
			
			// Unity object truthiness is false for null or destroyed bundles, so these checks skip
			// empty slots.
			if (info.ab_0)
			{
				info.ab_0.Unload(true);
			}
			
			if (info.ab_1)
			{
				info.ab_1.Unload(true);
			}
			
			AssetBundleList.Remove(id);
			return true;
		}
		
		return false;
	}

    //清空
    public void ClearAllAssetBundle(bool isFouce = false)
    {
        // Iterates over a snapshot of the keys because entries are removed inside the loop.
        List<int> pKeys = new List<int>(AssetBundleList.Keys);

        for (int i = 0; i < pKeys.Count; i++)
        {
            if (!isFouce)
            {
                if (!GameData.IsUsed(pKeys[i]))
                {
                    S_AssetBundleInfo info = AssetBundleList[pKeys[i]];

                    if (info.ab_0)
                    {
                        info.ab_0.Unload(true);
                    }

                    if (info.ab_1)
                    {
                        info.ab_1.Unload(true);
                    }
                    AssetBundleList.Remove(pKeys[i]);
                }

            }
            else 
            {
                S_AssetBundleInfo info = AssetBundleList[pKeys[i]];

                if (info.ab_0)
                {
                    info.ab_0.Unload(true);
                }

                if (info.ab_1)
                {
                    info.ab_1.Unload(true);
                }
                AssetBundleList.Remove(pKeys[i]);
            }

        }
    }
}
