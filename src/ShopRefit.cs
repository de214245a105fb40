/// <summary>
/// 结构体包含了店铺的改造信息及对应的调整
/// 资源可替换变量，包括：大厅的地板和地毯
/// </summary>
public struct ShopRefit
{
	/// <summary>
	/// The default ids are written as strings in these comments, but the fields hold ints.
	/// </summary>
	public int nFloorID;		//调整后的主体地板（默认："10000"）
	public int nCarpetID;		//调整后的店门口地毯（默认："11000"）
	public ShopHelper.ShopBeautyElementTle refitInfo;//美化装饰物
};
