using UnityEngine;

/// <summary>
/// 保存于动态加载的资源信息
/// </summary>
public struct S_AssetBundleInfo
{
	/// <summary>
	/// 保存的AssetBundle
	/// </summary>
	public AssetBundle ab_0;       //道具资源

	/// <summary>
	/// 保存的AssetBundle
	/// </summary>
	public AssetBundle ab_1;       //收获动画
}
