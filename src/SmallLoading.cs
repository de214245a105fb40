using System;
using LitJson;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loading overlay reached through a static instance set in Awake; GetInit returns null until that
/// Awake has run.
/// </summary>
public class SmallLoading : MonoBehaviour
{
	public GameObject NetLoadingObj;		// 网络Loading
	public GameObject FullLoadingObj;		// 全局loading

	private static SmallLoading pInit = null;
	private System.Collections.IEnumerator mLoadingRun = null;	// 正在计时的协同
	void Awake()
	{
		pInit = this; 
	}

	public static SmallLoading GetInit()
	{
		return pInit;
	}

	// 打开加载界面
	public void Open(float liveTime = 0, bool isClear = false, bool isFull = true)
	{
		if (isFull)
		{
			FullLoadingObj.SetActive(true);
		}
		else
		{
			NetLoadingObj.SetActive(true);
		}
		
		// A liveTime of 0 keeps the overlay open until Close is called; a newer Open replaces the
		// running timer, so an older one cannot close this overlay.
		if (mLoadingRun != null) StopCoroutine(mLoadingRun);
		mLoadingRun = LoadingRun(liveTime, isClear);
		StartCoroutine(mLoadingRun);
	}

	// 关闭
	public void Close()
	{
		NetLoadingObj.SetActive(false);
		FullLoadingObj.SetActive(false);
		if (mLoadingRun != null) StopCoroutine(mLoadingRun);
	}

	// 加载运行协同
	System.Collections.IEnumerator LoadingRun(float liveTime, bool isClear)
	{
		// 如果要释放
		if (isClear)
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}

		// The small threshold treats tiny or negative times as "no timeout".
		if (liveTime > 0.001f)
		{
			yield return new WaitForSeconds(liveTime);
			Close();
		}
	}
}
