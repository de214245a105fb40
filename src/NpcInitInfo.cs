using UnityEngine;

/// <summary>
/// NPC初始化信息
/// </summary>
public struct NpcInitInfo
{
	/// <summary>
	/// npc初始朝向
	/// </summary>
	public int nInitDir;

	/// <summary>
	/// 起点
	/// </summary>
	public Vector3	vStart;

	/// <summary>
	/// 终点
	/// </summary>
	public Vector3	 vEnd;	
	/// <summary>
	/// 内部入口点1
	/// </summary>
	public Vector3	vIn_0;
	/// <summary>
	/// 内部入口点2
	/// </summary>
	public Vector3	vIn_1;

	/// <summary>
	/// 内部退出点1
	/// </summary>
	public Vector3	vOut_0;

	/// <summary>
	/// 内部退出点2
	/// </summary>
	public Vector3	vOut_1;	
};
