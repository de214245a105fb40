/// <summary>
/// 服务器返回的结果与执行的结果
/// </summary>
public struct OrderResult
{
	/// <summary>
	/// 服务器排定的编号
	/// </summary>
	public int nID;
	/// <summary>
	/// 执行的结果
	/// </summary>
	public int nResult;			
};
/// <summary>
/// 服务器返回当前页码，和最大页码
/// </summary>
public  struct PageNumInfo
{
	/// <summary>
	/// 当前页码
	/// </summary>
	public int nCurPage;
	/// <summary>
	/// 最大页码
	/// </summary>
	public int nMaxPage;			
}
