/// <summary>
/// State shared by the screens for the whole run.
/// </summary>
public static class CommonData
{
	public static bool bIsUpdate = false;	// 资源已是最新
	public static bool bLogIn = false;		// 已登录
	public static int iPlatform = 0;		// 0 游客，1 账号
}
