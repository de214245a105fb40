/// <summary>
/// The server sends these as plain integers, so existing values must never be renumbered.
/// </summary>
enum Notice
{
	ENotice_None = 0,		
	/// <summary>
	/// 0 means no notice, so a zeroed result is not a failure.
	/// </summary>
	ENotice_Failed  = 1,		//某操作失败
	ENotice_OK  = 2,				//某操作成功
	ENotice_Invalid_Param = 3,	//提交的参数错误
	ENotice_Interal_error =4,			//内部错误
	ENotice_Login_Invalid_Version  = 5,	//游戏客户端的版本号已经落后
	ENotice_MustFixResources  = 6,    //客户端的资源需要修补，并且修补内部提示（弹出修补更新提交）
	ENotice_Login_MustCreateLady = 7,			//必须创建角色
	ENotice_NickName_InvalidFormat = 8,		//昵称检查不通过
	ENotice_NickName_InvalidLen = 9,			//昵称长度不正确
	ENotice_NickName_Exist = 10,				//昵称已经被使用
	ENotice_Invalid_UID = 11,					//错误的UID
	ENotice_Activities_NotAtTime=12,		//活动不在进行中
	ENotice_OnlineGoods_None = 13,			// 空位置
	ENotice_OnlineGoods_InvalidGoods = 14,	//物品不是促销物品
	ENotice_OnlineGoods_InvalidIndx = 15,		// 非法位置
	ENotice_OnlineGoods_RandomShopFaild = 16,	//在线商店随机获取失败/已经没有随机商店
	ENotice_Mission_InvalidID = 17,						//海选岛无效ID
	ENotice_BeautyContest_NoLadies = 18,					//选美岛没有获取到任何作品
	ENotice_BeautyContest_HasJoined = 19,					//选美岛以及报名了
	ENotice_BeautyContest_RaterLater = 20,					//评分等级过低
	ENotice_BeautyContest_NotEnoughRaterPt = 21,			//选美岛 评分不足
	/// <summary>
	/// Evaluation levels are valid only from 1 to 10 inclusive.
	/// </summary>
	ENotice_BeautyContest_InvaildEvaLv = 22,				//评分不在[1-10]
	ENotice_Competition_CommitAgain = 23,					//厨艺岛再次提交分数
	ENotice_PrizeCenter_CantFindPrize = 24,					//活动专家:客户端要领取的ID不存在
	ENotice_PrizeCenter_NoNewPrize = 25,					//活动专家:找不到指定分类下的任何需要领取的id（有可能玩家已经所有的活动奖励 都领取了）
	ENotice_InviteCode_UseTooMuch = 26,						//玩家已经使用过一个邀请码了
	ENotice_InviteCode_Invalid = 27,							// 非法的参数，玩家填写的邀请码太烂了
	ENotice_InviteCode_MustOther = 28,						//玩家使用自己的邀请码
	/// <summary>
	/// A single invite code can be used at most 10 times.
	/// </summary>
	ENotice_InviteCode_UseTooMore = 29,						//邀请码已经被使用了10次
	ENotice_InviteCode_RepeatUse = 30,						//已经使用过这个邀请码了
	ENotice_BeautyRater_NotEnoughEva = 31,					//玩家使用的Eva的个数超过评论师的allEva
	ENotice_DailyAttend_HasSignToday = 32,					//当天已经签到过了
	ENotice_DailyExchange_InvalidTheme = 33,				//今日已经没有代兑换的主题
	ENotice_DailyExchange_HashChanged  = 34,				//客户端兑换的主题和服务器的主题的classX不同
	ENotice_TidingCenter_InvalidParam = 35,					//客户端调用的时间段和服务器限定的时间段范围不一致
	ENotice_PrizeCenter_NoPrize = 36,						//一般是任务集齐--但是客户端显示有的情况下就会弹出这个
	ENotice_PrizeCenter_InvalidParam = 37,					//任务集齐服务器--不存在这个时间段的任务集齐奖励
	ENotice_Challenge_NoFreePt = 38,						//挑战赛没有空余岛屿了
	ENotice_Store_InvalidIID=39,								//商城军火商--购买的物品格式有错
	ENotice_Heart_InvalidOpt=40,								//心动擂台服务器：提交的第一个和第二个轮主题一致
	ENotice_Heart_AreaBusy=41,									//心动擂台服务器：赛场繁忙
	ENotice_Heart_SearchFailed=42,								// 擂主搜索没有找到合适的擂主
	ENotice_Heart_InvalidToken=43,								//  服务器没有找到这个answerToken
	ENotice_Heart_NoArena=44,									// 服务器在这个ID下没有找到有效的赛场Idinfo
	ENotice_Heart_InvalidMinPrizeScore=45,						//服务器上报的minScore 和客户端存储的minScore 不一致
	ENotice_Heart_StillAlive=46,								//擂主搜索还有，不能直接创建新的answerInfo
	ENotice_Heart_MustAlive=47,									// 玩家必须要先获得1场胜利才能和其他包进荣誉
	ENotice_Monthly_HasAttend=48,								//玩家已经签到过了
	ENotice_Monthly_InvalidAttendDay=49,						//玩家本月没有这个ID的补签机会了
	ENotice_Achieve_HasGetPrize=50,								//成就岛已经领取过了
	ENotice_Achieve_NotReachWanted=51,							//成就条件没有达成不能领取奖励
	ENotice_SuitHornor_HasGetPrize=52,							//婚装岛林取过了
	ENotice_SuitHornor_NotReachWanted=53,						//婚装岛不足
	ENotice_NotEnoughtGold=54,									//王宝不足
	ENotice_NotEnoughGems=55,									//魔石不够
	ENotice_NotEnoughPower=56,									//体力不够
	ENotice_NotEnoughStar=57,									//星星不够
	ENotice_DailyMission_NotComplete=58,						//List<MissionTracks> tracks中的数目不符
	ENotice_DailyMission_RePrize=59,							//已经领取过了
	ENotice_BStreet_Invalid = 60,								//拍照街无效的购物？
	ENotice_OfflineShop_NotPrizeTime = 61,
	ENotice_Enlive_NotEnPtForPrize=62,							//活力岛申请的分数不够
	ENotice_ChalleageMustSetAvts = 63,							//客户端上报是 人物的图片是非常少的
	/// <summary>
	/// From here on values are implicit, continuing from 63 (this is 64), so inserting above this
	/// line shifts every later code.
	/// </summary>
	ENotice_InvestMaxTime,										//活动次数达到
	ENotice_HeartArena_NoLadies,								//心动擂台 没有可用的 ladyId

	/// <summary>
	/// The blank line above adds no gap; this entry is 66.
	/// </summary>
	ENotice_Monthly_InvalidDays,								//每月签到 无效的选择天数
	ENotice_ExchangeCode_TypeOnlyOncePLady,						//兑换码 的兑换类型 一个人只能用一次
	ENotice_ExchangeCode_TypeInvalid,
	
};
