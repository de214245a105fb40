public struct UserData
{
	public string strName;		//大厅：lady的姓名
	/// <summary>
	/// This is a float while the cap nMaxMain is an int, so fractional recovery can build up
	/// between whole points.
	/// </summary>
	public float ftCurMain;		//当前主体力值（能量值）

	public int nMaxMain;		//体力上限
	public int nMaxHelperNum;	//助手数量
	// 杂项
	public int nScore;			//评分
	public int nCurGold;		//当前的金币
	public int nMaxGold;		//最大能存储的金币
};
