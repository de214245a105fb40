/// <summary>
/// 农场基础信息
/// </summary>
public struct  FarmBasicData
{
	/// <summary>
	/// Every field is a value type except strName, so copies of this struct share only the string.
	/// </summary>
	public int		 		nID;				//农场Id
	public string			strName;	        //农场名称
	public int 				nHP;		        //农场的HP
	public int				nAtk;		        //农场对PK的伤害
	public int				nMainCost;	        //开拍所要花费的体力

	public int				nShopLevel;	        //对应商店的等级

	public int				nOut_0;		        //材料输出id
	/// <summary>
	/// Rate is out of 10000, but only the values 0 and 10000 are used: a drop either always happens
	/// or never does.
	/// </summary>
	public int				nOut_0_Rate;	    //掉落概率，只有万分率的1/0概率
	/// <summary>
	/// Slots 1 to 5 repeat slot 0: an output id paired with its rate out of 10000.
	/// </summary>
	public int				nOut_1;		        
	public int				nOut_1_Rate;	    
	public int				nOut_2;		        
	public int				nOut_2_Rate;	    
	public int				nOut_3;		        
	public int				nOut_3_Rate;	    
	public int				nOut_4;		        
	public int				nOut_4_Rate;	    
	public int				nOut_5;		        
	public int				nOut_5_Rate;	    

	public int				nVersion;	        //数据版本

};

/// <summary>
/// 农场小助手基础信息
/// </summary>
public struct HelperBasicData
{
	public int		 		nID;		//农场小助手
	public string			strName;	//小助手名称
	public int				nUnlockPrice;//开启费用
	public int				nEngagePrice;//租借费用
	public int				nHP;		//血量
	public int				nAtk;		//攻击力
	public int				nVersion;	//版本
	/// <summary>
	/// Stored as a byte, so the level limit can only range from 0 to 255.
	/// </summary>
	public byte				byLock;		//等级限制
};

/// <summary>
/// 农场材料基础信息
/// </summary>
public struct MaterialBasicData
{
    public int nID;				    //材料id
    public string strName;			//材料名称
    public string strInfo;			//材料描述
    public int nProducingArea;	    //材料产出区域nProducingArea
    public int nVersion;	        //材料版本
    public int nNum;                //拥有数目
    /// <summary>
    /// Only the newest material sets this flag, so at most one entry should be marked at a time.
    /// </summary>
    public byte byNew;              //是否最新的一个（只提示最新的一个的）
};
