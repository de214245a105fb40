/// <summary>
/// Values follow declaration order from 0, so inserting a platform mid-list shifts every later
/// value.
/// </summary>
public enum E_Platform
{
    PlatForm_NeiWang = 0,
    Platform_BaiDu, //百度一夏
    Platform_360, //360游戏大厅
    Platform_UC, //UC
    Platform_DangLe,//当乐
    Platform_XiaoMi,//小米
};
