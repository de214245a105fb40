/// <summary>
/// Numbers every client-server message, one constant per message. Each value is set by hand, so
/// reordering members does not change any number. Most features take a block of a hundred codes,
/// and within a block a request (ASK) is usually followed by its reply (RET) at the next number,
/// for example OP_LOGIN_ASK 2000 and OP_LOGIN_RESULT 2001. The enum is int-backed, so a received
/// number outside this list still casts to OpCode but matches no name; Enum.IsDefined can tell the
/// two apart. Reply names do not always mirror their request, as with OP_CHALLENGE_ASK_SB and
/// OP_CHALLENGE_RET_RESULT.
/// </summary>
public enum OpCode
{
		//1888 ~ 1999
		OP_LOGIN_ASKGAMEVERSION = 1888,
		/// <summary>
		/// The version check is the lowest code, below the 2000 login block, and its reply is the
		/// request plus one.
		/// </summary>
		OP_LOGIN_RETGAMEVERSION = 1889,

		//2000 ~ 2199
		//2000 ~ 2099
		OP_LOGIN_ASK				= 2000,
		/// <summary>
		/// The login reply is named RESULT rather than RET but still sits at the request plus one.
		/// </summary>
		OP_LOGIN_RESULT = 2001,
		OP_LOGIN_ASKCREATELADY = 2002,				//客户端申请创建角色（如果没有则会被使用）
		OP_LOGIN_RETCREATELADY = 2003,				//客户端申请创建角色返回情况
		OP_LOGIN_ASKLADIESINFO = 2004,               //客户端请求人物结构体信息
		OP_LOGIN_RETLADIESINFO = 2005,               //返回人物结构体信息
		OP_LOGIN_ASKBINDACCOUNT = 2006,				//绑定账户验证
		OP_LOGIN_RETBINDACCOUNT = 2007,				//验证结果
		OP_LOGIN_ASKVISTORLOGIN = 2008, //游客登录
		OP_LOGIN_RETVISTORLOGIN = 2009, //游客登录返回

		//2100 ~ 2199
		OP_DAILYATTEND_ASKINFO = 2100,
		OP_DAILYATTEND_RETINFO = 2101,
		OP_DAILYATTEND_ASKSIGN     = 2102,
		OP_DAILYATTEND_RETSIGN   = 2103,

		/// <summary>
		/// Tiding, prize and invite-code features each start a hundred-block, at 2200, 2300 and
		/// 2400, and use only two or four codes of it.
		/// </summary>
		OP_TIDINGCENTER_ASK        = 2200,
		OP_TIDINGCENTER_RET        = 2201,

		OP_PRIZECENTER_ASK         = 2300,
		OP_PRIZECENTER_RET         = 2301,
		OP_PRIZECENTER_ASKGET      = 2302,
		OP_PRIZECENTER_RETGET      = 2303,

		OP_INVITECODE_ASK		   = 2400,
		OP_INVITECODE_RET          = 2401,
		OP_INVITECODE_ASKUSE       = 2402,
		OP_INVITECODE_RETUSE	   = 2403,

		//2500 ~ 2599  mission
		OP_MISSION_ASKRANKING         = 2500,            //海选岛排行查看
		OP_MISSION_RETRANKING         = 2501,            //海选岛排行查看返回
		OP_MISSION_COMMIT             = 2502,            //客户端上报
		OP_MISSION_COMMITRESULT       = 2503,            //上报返回
		OP_MISSION_ASKINITIALIZE      = 2504,            //海选岛初始化id，点击
		OP_MISSION_RETINITIALIZE      = 2505,            //海选岛初始化id，点击返回
		OP_MISSION_ASKBUYTIP          = 2506,            //选择护盾
		OP_MISSION_RETBUYTIP          = 2507,            //选择护盾
		OP_MISSION_ASKOutpostPrize 	  = 2508, //海选岛据点奖励
		OP_MISSION_RETOutpostPrize 	  = 2509, //海选岛据点奖励返回

		//2600 ~ 2699  onlineShop
		OP_ONLINESHOP_ASKOTHERLADYINFO	  = 2600,		//在线商店他人店铺信息
		/// <summary>
		/// Two requests, 2600 and 2601, share the single reply 2602. From here to 2620, requests
		/// are odd and replies even, the reverse of most blocks.
		/// </summary>
		OP_ONLIENSHOP_ASKRANDOM 		  = 2601,		//在线商店随机店铺
		OP_ONLINESHOP_RETOTHERINFO		  = 2602,		//在线商店返回信息
		OP_ONLINESHOP_MODIFY_ASKFLOOR	  = 2603,		//修改他人店铺的地板
		OP_ONLINESHOP_MODIFY_RETFLOOR	  = 2604,		//修改他人店铺的地板返回
		OP_ONLINESHOP_MODIFY_ASKCARPET	  = 2605,		//修改他人店铺的地毯
		OP_ONLINESHOP_MODIFY_RETCARPET	  = 2606,		//修改他人店铺的地毯返回
		OP_ONLINESHOP_ASK_ONITEM		  = 2607,		//查看物品状态
		OP_ONLINESHOP_RET_ONITEM		  = 2608,		//查看物品状态返回
		OP_ONLINESHOP_ASK_OFFITEM		  = 2609,		//查看物品出售
		OP_ONLINESHOP_RET_OFFITEM		  = 2610,		//查看物品出售返回
		OP_ONLINESHOP_ASK_BUYITEM		  = 2611,		//购买物品
		OP_ONLINESHOP_RET_BUYITEM		  = 2612,		//购买物品返回

		OP_ONLINESHOP_ASK_WHOISINFO		  = 2613,		//谁在线
		OP_ONLINESHOP_RET_WHOISINFO		  = 2614,		//谁在线

		OP_OFFLINESHOP_ASK_WHOISINFO	  = 2615,		//谁在出售回来的
		OP_OFFLINESHOP_RET_WHOISINFO	  = 2616,		//谁在出售回来的

		OP_OFFLINESHOP_ASK_SALEITEM		  = 2617,		//出售了什么
		OP_OFFLINESHOP_RET_SALEITEM		  = 2618,		//出售了什么

		/// <summary>
		/// Collecting sale income ends this block at 2620, and codes 2621 to 2699 are unused.
		/// </summary>
		OP_OFFLINESHOP_ASK_PRIZE		  = 2619,		//领取销售收益
		OP_OFFLINESHOP_RET_PRIZE		  = 2620,		//领取销售收益

		//2700 ~ 2799 选美岛
		OP_BEAUTYTEST_ASK_JOIN			  = 2700,		//报名	
		OP_BEAUTYTEST_RET_JOIN			  = 2701,		//报名返回	
		OP_BEAUTYTEST_ASK_ALADY			  = 2702,		//查看个人信息	
		OP_BEAUTYTEST_RET_ALADY			  = 2703,		//查看个人信息返回
		OP_BEAUTYTEST_ASK_EVA			  = 2704,		//评价
		OP_BEAUTYTEST_RET_EVA			  = 2705,		//评价返回	
		OP_BEAUTYTEST_ASK_LASTRANKING	  = 2706,		//昨日排行TOP20
		OP_BEAUTYTEST_RET_LASTRANKING	  = 2707,		//昨日排行TOP20返回	
		OP_BEAUTYTEST_ASK_TODAYRANKING	  = 2708,		// 实时排行TOP20
		OP_BEAUTYTEST_RET_TODAYRANKING	  = 2709,		// 实时排行TOP20返回

		/// <summary>
		/// The rater-prize and theme pairs continue the beauty-contest block from 2710 to 2713,
		/// with even requests and odd replies.
		/// </summary>
		OP_BEAUTYTEST_ASK_RATERPRIZE	  = 2710,		//领取评分奖励
		OP_BEAUTYTEST_RET_RATERPRIZE	  = 2711,		//领取评分奖励返回

		OP_BEAUTYTEST_ASK_THEME			  = 2712,		//活动主题和剩余时间获取
		OP_BEAUTYTEST_RET_THEME			  = 2713,		//活动主题和剩余时间返回

		//2800 ~2899
		OP_DAILYEXCHANGE_ASK_THEME		  = 2800,		//请求主题
		OP_DAILYEXCHANGE_RET_THEME		  = 2801,		//返回主题

		OP_DAILYEXCHANGE_ASK_CHANGE		  = 2802,		//请求兑换
		OP_DAILYEXCHANGE_RET_CHANGE		  = 2803,		//返回兑换结果

		//2900 ~ 2999  挑战赛
		OP_CHALLENGE_ASK_AVTINFO		  = 2900,		//查看获取的助手
		OP_CHALLENGE_RET_AVTINFO		  = 2901,		//查看获取的助手

		OP_CHALLENGE_ASK_COMMITAVT		  = 2902,		//排定助手顺序
		OP_CHALLENGE_RET_COMMITAVT		  = 2903,		//排定助手顺序结果

		/// <summary>
		/// The single-draw request is ASK_SB but its reply is RET_RESULT at 2905, so the pair is
		/// linked only by the adjacent numbers.
		/// </summary>
		OP_CHALLENGE_ASK_SB				  = 2904,		// 单抽时间到  
		OP_CHALLENGE_RET_RESULT			  = 2905,		// 单抽时间到  结果返回
		//3000~3099   厨艺大赛
		OP_COMPETITION_ASK_THEME		  = 3000,		//查询主题
		OP_COMPETITION_RET_THEME		  = 3001,		//查询主题返回

		OP_COMPETITION_ASK_COMMITSCORE	  = 3002,		//提交分数
		OP_COMPETITION_RET_COMMITSCORE	  = 3003,		//提交分数返回

		OP_COMPETITION_ASK_RANKING		  = 3004,		//排行
		OP_COMPETITION_RET_RANKING		  = 3005,		//排行返回

		//3100 ~ 3199  闪图
		OP_FLASHING_ASK_JOIN			  = 3100,		//参与	
		OP_FLASHING_RET_JOIN			  = 3101,		//参与返回	
		OP_FLASHING_ASK_RANKING		      = 3102,		//实时排行	
		OP_FLASHING_RET_RANKING		      = 3103,		//实时排行返回	
		OP_FLASHING_ASK_LASTRANKING		  = 3104,		//上期排行	
		OP_FLASHING_RET_LASTRANKING	      = 3105,		//上期排行返回

		//3200 ~ 3299  商城
		OP_STORE_ASK_CONTENT			  = 3200,		//东西
		OP_STORE_RET_CONTENT			  = 3201,		//东西返回
		OP_STORE_ASK_BUYGOODS			  = 3202,		//购买
		OP_STORE_RET_BUYGOODS			  = 3203,		//购买返回
		//========================================主题赛     3300~3399===============================================
		//赛场列表

		OP_HEARTARENA_ASK_JOINMATCH = 3300,				//加入赛场
		OP_HEARTARENA_RET_JOINMATCH = 3301,				//加入赛场返回

		OP_HEARTARENA_ASK_PAYTICKET = 3302,				//支付赛场门票
		OP_HEARTARENA_RET_PAYTICKET = 3303,				//支付赛场门票返回
		
		OP_HEARTARENA_ASK_NEWPRIZE = 3304,				//一场结束
		OP_HEARTARENA_RET_NEWPRIZE = 3305,				//一场结束 ： 获取新物品

		OP_HEARTARENA_ASK_SEARCHMATCH = 3306,			//擂主搜索
		OP_HEARTARENA_RET_SEARCHMATCH = 3307,			//获得搜索结果

		/// <summary>
		/// Score commit replies with a different suffix, COMMITRESULT, at 3309.
		/// </summary>
		OP_HEARTARENA_ASK_COMMITSCORE = 3308,			//客户端提交分数
		OP_HEARTARENA_RET_COMMITRESULT = 3309,			//服务器返回结果
		
		OP_HEARTARENA_ASK_MATCHRESULT = 3310,			//客户端查看比赛结果
		OP_HEARTARENA_RET_MATCHRESULT = 3311,			//服务器返回比赛结果

		OP_HEARTARENA_ASK_RANKING = 3312,				//排名查看
		OP_HEARTARENA_RET_RANKING = 3313,				//排名查看返回

		OP_HEARTARENA_ASK_GETPRIZE = 3314,				//领取奖励
		OP_HEARTARENA_RET_GETPRIZE = 3315,				//领取奖励返回

		OP_HEARTARENA_ASK_AGAIN = 3316,					//再次挑战
		OP_HEARTARENA_RET_AGAIN = 3317,					//再次挑战返回

		//================================================================================================================

		//MANOR      3400~3699                 小功能
        //3400 ~ 3499  公告类		
		OP_ANNOUNCEMENT_ASK 				= 3400	,
		OP_ANNOUNCEMENT_RET 				= 3401	,

		//3500 ~ 3599 签到类
		OP_MONTHLY_ASK_CONTENT = 3500,     //查询
		OP_MONTHLY_RET_CONTENT = 3501,     //返回
		OP_MONTHLY_ASK_ATTEND = 3502,      //签到请求
		OP_MONTHLY_RET_ATTEND = 3503,      //签到返回
		OP_MONTHLY_ASK_REATTEND = 3504,      //补签请求
		OP_MONTHLY_RET_REATTEND = 3505,      //补签返回

		//3600 ~ 3699  活动 
		OP_ACTIVITIES_ASK_STATUS = 3600,
		OP_ACTIVITIES_RET_STATUS = 3601,

		/// <summary>
		/// Dwarf treasure takes 3700 to 3703 as two request and reply pairs.
		/// </summary>
		OP_DWARFTREASURE_ASK_CONTENT = 3700,		//矿工宝藏
		OP_DWARFTREASURE_RET_CONTENT = 3701,		//矿工宝藏

		OP_DWARFTREASURE_ASK_EXCHANGE = 3702,	
		OP_DWARFTREASURE_RET_EXCHANGE = 3703,

		OP_ACHIEVE_ASK_INITIALIZE = 3800,
		OP_ACHIEVE_RET_INITIALIZE = 3801,
		OP_ACHIEVE_ASK_GETPRIZE	  = 3802,
		OP_ACHIEVE_RET_GETPRIZE	  = 3803,

		/// <summary>
		/// Suit-honor codes share the 3800 block with achievements and continue at 3804, right
		/// after 3803.
		/// </summary>
		OP_SUITHORNOR_ASK_INITIALIZE = 3804,
		OP_SUITHORNOR_RET_INITIALIZE = 3805,
		OP_SUITHORNOR_ASK_GETPRIZE	  = 3806,
		OP_SUITHORNOR_RET_GETPRIZE	  = 3807,
		
		//3900 ~ 3999 服装屋相关
		OP_CLOTHDEPOT_ASK_INITIALIZE	 = 3900,
		OP_CLOTHDEPOT_RET_INITIALIZE	 = 3901,
		OP_CLOTHDEPOT_ASK_BUYCLOTH		 = 3902,	//购买衣服
		OP_CLOTHDEPOT_RET_BUYCLOTH		 = 3903,	//购买衣服返回
		OP_CLOTHDEPOT_ASK_GETSALEPRIZE	 = 3904,	//获取出售收益
		OP_CLOTHDEPOT_RET_GETSALEPRIZE	 = 3905,	//获取出售收益返回

		//4000 ~ 4099 材料仓库
		OP_MATERIALDEPOT_ASK_INITIALIZE	 = 4000,	//初始化查看
		OP_MATERIALDEPOT_RET_INITIALIZE	 = 4001,	//返回

		//4100 ~ 4200 魔法屋
		OP_MAGICROOM_ASK_INITIALIZE      = 4100,    //魔法屋初始化请求
		OP_MAGICROOM_RET_INITIALIZE      = 4101,    //魔法屋初始化信息返回
		OP_MAGICROOM_ASK_EXEMI           = 4102,    //兑换魔力石
		OP_MAGICROOM_RET_EXEMI           = 4103,	//兑换魔力石返回
		OP_MAGICROOM_ASK_EXEMENG         = 4104,    //兑换战斗力
		OP_MAGICROOM_RET_EXEMENG         = 4105,	//兑换战斗返回
		OP_MAGICROOM_ASK_EXEHUAN         = 4106,    //换装
		OP_MAGICROOM_RET_EXEHUAN         = 4107,    //换装返回

		/// <summary>
		/// Shop-mission orders (4200 to 4203) and daily tasks (4204 to 4207) share one block.
		/// </summary>
		OP_SHOPMISSION_ORDER_ASKINIT     = 4200,	//成衣订单查看
		OP_SHOPMISSION_ORDER_RETINIT     = 4201,	//成衣订单返回
		OP_SHOPMISSION_ORDER_ASKFINISH   = 4202,	//成衣订单完成
		OP_SHOPMISSION_ORDER_RETFINISH   = 4203,	//成衣订单完成返回

		OP_SHOPMISSION_DAILY_ASKINIT     = 4204,    //每日任务查看请求    
		OP_SHOPMISSION_DAILY_RETINIT     = 4205,    //每日任务查看返回     
		OP_SHOPMISSION_DAILY_ASKPRIZE    = 4206,    //领取物品请求     
		OP_SHOPMISSION_DAILY_RETPRIZE    = 4207,    //领取物品返回    

		//4300 ~ 4399 拍照街
		OP_BSTREET_ASK_INFO              = 4300,    //拍照街查询请求     
		OP_BSTREET_RET_INFO              = 4301,    //拍照街查询返回     
		OP_BSTREET_ASK_SHOPPING          = 4302,    //拍照街购物请求     
		/// <summary>
		/// The shopping reply is named OP_BSTREET_RET_SHOPPINT, so any lookup by name must use this
		/// exact spelling.
		/// </summary>
		OP_BSTREET_RET_SHOPPINT          = 4303,    //拍照街购物返回     

		//4400 ~ 4499 缝纫机
		OP_CLOTH_ASKMAKE                 = 4400,    //制作衣服请求     
		OP_CLOTH_RETMAKE                 = 4401,    //制作衣服返回    

		OP_MISSION_SEVA_ASKLOTTO         = 4500,    //进行抽奖  
		OP_MISSION_SEVA_RETLOTTO         = 4501,    //抽奖结果

        /// <summary>
        /// Batch lottery extends the 4500 lottery block with the next pair, 4502 and 4503.
        /// </summary>
        OP_MISSION_SEVA_ASKLOTTOBATCH    = 4502,    //批量抽奖
        OP_MISSION_SEVA_RETLOTTOBATCH	 = 4503,	//批量抽奖返回

		OP_BEAUTYSALON_ASK_CHANGEAVT	= 4600,		//更换头形
		OP_BEAUTYSALON_RET_CHANGEAVT    = 4601,		//更换头形结果

		OP_LADIESINFO_ASK_COMMITPOWERRECOVER = 4700,	//体力值恢复
		OP_LADIESINFO_RET_COMMITPOWERRECOVER = 4701,	//体力值恢复

		OP_INVEST_ASK_CONTENT			= 4800,		//主界面 信息获取
		OP_INVEST_RET_CONTENT			= 4801,

		OP_INVEST_ASK_INVEST			= 4802,		//主界面 投资
		OP_INVEST_RET_INVEST			= 4803,

		OP_MISSIONGIFT_ASK_CONTENT		= 4900,		//任务赠送
		OP_MISSIONGIFT_RET_CONTENT		= 4901,		

		OP_MISSIONGIFT_ASK_GETPRIZE		= 4902,		//获取大奖
		OP_MISSIONGIFT_RET_GETPRIZE		= 4903,		

		//5000 ~ 
		OP_ENLIVEN_ASK_CONTENT			= 5000,		//主界面 信息获取
		OP_ENLIVEN_RET_CONTENT			= 5001,

		OP_ENLIVEN_ASK_COMMITSTATUS		= 5002,		//提交状态
		OP_ENLIVEN_RET_COMMITSTATUS		= 5003,

		OP_ENLIVEN_ASK_PRIZE			= 5004,		//提交分数获取奖励
		OP_ENLIVEN_RET_PRIZE			= 5005,

		//5100~5200购买
		OP_PURCHASE_ASKFORPOWER			= 5100,	//体力购买查看
		OP_PURCHASE_RETFORPOWER			= 5101,

		OP_PURCHASE_ASKFORGEM			= 5102,	//魔石
		OP_PURCHASE_RETFORGEM			= 5103,

		OP_PURCHASE_ASKFORGOLD			= 5104,	//购买金币
		OP_PURCHASE_RETFORGOLD			= 5105,

		/// <summary>
		/// Platform share and the code-use pair both sit in the 5200 block, at 5200 and 5202.
		/// </summary>
		OP_PLATFORM_ASKSHARE			= 5200, 
		OP_PLATFORM_RETSHARE			= 5201, 

		OP_DCODE_ASKUSE					= 5202,
		OP_DCODE_RETUSE					= 5203,

		/// <summary>
		/// Payment uses 8888 and 8889, far above every other code, which leaves 5204 to 8887 free.
		/// </summary>
		OP_PAYRMB_ASKPAY				=8888,	//人民币支付
		OP_PAYRMB_RETPAY				=8889,	//返回支付结果
}
