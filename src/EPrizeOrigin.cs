/// <summary>
/// Values start at 1, and MAX is implicitly 7, one past the last origin; it can bound a range or
/// size an array indexed by origin.
/// </summary>
public enum EPrizeOrigin
{
    EPRIZE_ORIGIN_SYSTEM=1,	//系统颁发
    EPRIZE_ORIGIN_CONTEST=2,	//选美大赛
    EPRIZE_ORIGIN_COMPETITION=3,	//厨艺大赛
    EPRIZE_ORIGIN_FLASHING=4,	//闪图活动
    EPRIZE_ORIGIN_SHOPSALE=5,	//营销返利
    EPRIZE_ORIGIN_CHALLENGE=6,//淘汰赛
	EPRIZE_ORIGIN_MAX, 
};
