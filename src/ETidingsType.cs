/// <summary>
/// Same categories as EPrizeOrigin but numbered differently, so a prize origin cannot be cast
/// straight to a tidings type.
/// </summary>
public enum ETidingsType
{
    ETIDINGS_TYPE_CHALLEAGE = 1,	//淘汰赛
    ETIDINGS_TYPE_SHOPSALE = 2,		//营销返利
    ETIDINGS_TYPE_BEAUTY = 3,		//选美大赛
    ETIDINGS_TYPE_COMPETITION = 4,	//厨艺大赛
    ETIDINGS_TYPE_FLASHING = 5,		//闪图活动
    ETIDINGS_TYPE_SYSTEM= 6,		//系统信息
	ETIDINGS_TYPE_MAX = 7	,

};
