/*
 * Lazily created singleton that loads asset bundles from persistentDataPath through WWW file URLs
 * and hands their main asset to a callback. Atlas loads pass the UIAtlas component, and text loads
 * pass OffsetFile.m_Offset_File. GameObject loads are cached by name, so later requests skip the
 * read. After the callback the bundle waits 0.1 s and is then unloaded with Unload(false), which
 * frees the bundle but keeps objects already loaded. On a read error the error is only logged and
 * the callback is never called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DownloadManager : MonoBehaviour {
	private static DownloadManager pInit = null;
	private Dictionary<string, GameObject> AssetBundleList = new Dictionary<string, GameObject>();
	
	public static DownloadManager GetInit()
    {
        if (pInit == null)
        {
            GameObject obj = new GameObject("DownloadManager");
            pInit = obj.AddComponent<DownloadManager>();
        }

        return pInit;
    }

	//获取本地存储路径
	private string GetPath(string strName)
	{
		string strRet = string.Empty;
		
		// The Windows editor URL takes three slashes before the drive path, and other platforms
		// take two before their absolute path.
		if(Application.platform == RuntimePlatform.WindowsEditor)
        {
            strRet = "file:///" + Application.persistentDataPath + "/" + strName + ".unity3d";
        }
        else 
        {
            strRet = "file://" + Application.persistentDataPath + "/" + strName + ".unity3d";
        }
		
		return strRet;
	}
	
	//读取图集文件
	public void LoadAtlas(string strName,System.Action<UIAtlas> ac)
	{
		StartCoroutine(IELoadAtlas(strName,ac));
	}
	
	IEnumerator IELoadAtlas(string strName, System.Action<UIAtlas> ac)
	{
		string strPath = GetPath(strName);
		
		WWW www1 = new WWW(strPath);
		yield return www1;
		
		if (www1.error != null)
		{
			Debug.Log(www1.error);
			// Callers get no callback on failure.
			yield break;
		}
		GameObject obj = www1.assetBundle.mainAsset as GameObject;
		
		UIAtlas ua = obj.GetComponent(typeof(UIAtlas)) as UIAtlas;
		
		ac(ua);
		
		yield return new WaitForSeconds(0.1f);
		
		www1.assetBundle.Unload(false);
	}
	
	//读取普通GameObject
	public void LoadGameObject(string strName,System.Action<GameObject> ac)
	{
		StartCoroutine(IELoadGameObject(strName,ac));
	}
	
	/// <summary>
	/// The cache keeps the main object after its bundle is unloaded, so repeated requests skip the
	/// file read.
	/// </summary>
	IEnumerator IELoadGameObject(string strName, System.Action<GameObject> ac)
	{
		if (!AssetBundleList.ContainsKey(strName))
		{
			string strPath = GetPath(strName);
			
			WWW www1 = new WWW(strPath);
			yield return www1;
			
			// A request for the same name that finished first has filled the cache meanwhile.
			if (AssetBundleList.ContainsKey(strName))
			{
				ac(AssetBundleList[strName]);
			}
			else if (www1.error == null)
			{
				GameObject obj = www1.assetBundle.mainAsset as GameObject;
			
				AssetBundleList.Add(strName, obj);

                ac(obj);
				
				// The short wait before unloading gives the callback's user a moment with the
				// bundle still loaded.
				yield return new WaitForSeconds(0.1f);
				
				www1.assetBundle.Unload(false);
			}
			else
			{
				Debug.Log(www1.error);
			}
		}
		else
		{
			ac(AssetBundleList[strName]);
		}
	}
	
	public void LoadTextAsset(string strName,System.Action<TextAsset> ac)
	{
		StartCoroutine(IELoadTextAsset(strName,ac));
	}
	
	IEnumerator IELoadTextAsset(string strName, System.Action<TextAsset> ac)
	{
		string strPath = GetPath(strName);
		
		WWW www1 = new WWW(strPath);
		yield return www1;
		if (www1.error != null)
		{
			Debug.Log(www1.error);
			yield break;
		}
		GameObject obj = www1.assetBundle.mainAsset as GameObject;
		OffsetFile of = obj.GetComponent<OffsetFile>();
		
        ac(of.m_Offset_File);
		
		yield return new WaitForSeconds(0.1f);
		
		www1.assetBundle.Unload(false);
	}
}
