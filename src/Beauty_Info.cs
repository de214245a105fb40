/*
 * Shared game definitions: plain data structs for avatar outfits, clothing recipes and resources,
 * and camera targets, two UI callback delegate types, and enums for item kinds, screen flags,
 * grades, activities and statistic slots. None of these types holds logic; other code uses their
 * numeric values. Several enums end in a MAX or AUTOMAX member that sits one past the last real
 * value and can size an array or bound a loop. Others start at 1, so zero stays free for "none".
 * Renumbering a member changes the meaning of any number already stored or sent under the old
 * value.
 */
using System;

/// <summary>
/// One int id per outfit slot, eighteen in all; being a struct, assigning it copies every id rather
/// than sharing one instance.
/// </summary>
public struct AvtData
{
    public int nHair_ID;
    public int nCoat_ID;
    public int nUpDress_ID;
    public int nDownDress_ID;
    public int nOnePieceDress_ID;
    public int nStocking_ID;
    public int nShoes_ID;
    public int nDeck_Head_ID;
    public int nDeck_Ear_ID;
    public int nDeck_Neck_ID;
    public int nDeck_Hand_ID;
    public int nDeck_Middle_ID;
    public int nDeck_Leg_ID;
    public int nDeck_Other_ID;
    public int nDeck_Bag_ID;
    public int nEye_ID;
    public int nMouth_ID;
    public int nTattoo_ID;
}

/// <summary>
/// Luck grades from 0 (worst) to 5 (best); BRulette_Lucky_MAX is 6, the number of real grades.
/// </summary>
public enum BRuletteLucky
{
	BRulette_Lucky_Pathetic = 0,
	BRulette_Lucky_Badly    = 1,
	BRulette_Lucky_Normal   = 2,
	BRulette_Lucky_OK       = 3,
	BRulette_Lucky_Well     = 4,
	BRulette_Lucky_Great    = 5,
    BRulette_Lucky_MAX      = 6,
}

/// <summary>
/// As a struct field, strName is null until set, while nType and nID start at 0.
/// </summary>
public struct Beauty_Info
{
    public int nType;
    public int nID;
    public string strName;
}

/// <summary>
/// Two world positions carried together; nothing here fixes which of v0 or v1 is the eye and which
/// is the target.
/// </summary>
public struct CameraLookAt
{
    public UnityEngine.Vector3 v0;
    public UnityEngine.Vector3 v1;
}
/// <summary>
/// Matches handlers that take a single System.Object, such as the button handlers BackEvent and
/// TouZiEvent in WenZhuanEvent.
/// </summary>
public delegate void ClickEvent(System.Object obj);
public delegate void CueDelegate();
public enum EAttireAchieveRw {
     EAAR_TYPE_NONE = 0,    // 无类型
	 EAAR_TYPE_MONEY = 1,    // 金币
	 EAAR_TYPE_GEM = 2,    // 钻石
	 /// <summary>
	 /// Has no explicit value, so it takes 3, one more than EAAR_TYPE_GEM.
	 /// </summary>
	 EAAR_TYPE_POWERMAX   //最大体力
}
/// <summary>
/// S is 1 and F is 5 here, the reverse of EMissionEvaLV where F is 1 and S is 5, so a value of one
/// enum cannot be cast to the other.
/// </summary>
public enum EBeautyTestEva
{
    EBEAUTYTEST_ERROR = 0,
    EBEAUTYTEST_EVA_S = 1,
    EBEAUTYTEST_EVA_A = 2,
    EBEAUTYTEST_EVA_B = 3,
    EBEAUTYTEST_EVA_C = 4,
    EBEAUTYTEST_EVA_F = 5,
    EBEAUTYTEST_EVA_MAX = 6,
}
/// <summary>
/// Members count up from 0, so EENLIVENCENSUS_MAX is 12, the length of an array with one slot per
/// statistic.
/// </summary>
public enum EEnlivenCensusIndx
{
	EENLIVENCENSUS_MAPMISSION_FINISH ,
	EENLIVENCENSUS_CLOTHMAKE ,
	EENLIVENCENSUS_CHALLEAGELADIES ,
	EENLIVENCENSUS_BUSINESSSTREETEXPLOR ,
	EENLIVENCENSUS_CLOTHSALENUM ,
	EENLIVENCENSUS_DSALEMISSION_FINISH ,
	EENLIVENCENSUS_ORDERMISSION_FINISH ,
	EENLIVENCENSUS_SHARE ,
	EENLIVENCENSUS_MAGICROOM_HAEXE ,
	EENLIVENCENSUS_HEARTARENA_FINISH ,
	EENLIVENCENSUS_DAILYEXCHANGE_FINISH ,
	EENLIVENCENSUS_MAPMISSION_SEVA ,
	EENLIVENCENSUS_MAX,
}
/// <summary>
/// Counting starts at 1 and each later member adds one, so EACTION_EVENT_MAPMISSION_FINISH is 2 and
/// EACTION_AUTOMAX is 31 even though only 30 real actions exist.
/// </summary>
public enum EGameActionDefine
{
    EACTION_EVENT_ACTIVE = 1,
    EACTION_EVENT_MAPMISSION_FINISH,
    EACTION_EVENT_NPCSHOP_ITEMSALED,
    EACTION_EVENT_NPCSHOP_SALEDMONEY,
    EACTION_EVENT_BSTREET_EXPLORE,
    EACTION_EVENT_MATERIALDEPOT_NEWMATERIAL,
    EACTION_EVENT_DAILYSALEMISSION_COMPLETE,
    EACTION_EVENT_ORDERMISSION_COMPLETE,
    EACTION_EVENT_CLOTHDEPOT_NEWCLOTH,
    EACTION_EVENT_CLOTHEMAKE_COMPLETE,
    EACTION_EVENT_CHALLEAGE_COMPLETE,
    EACTION_EVENT_HEARTARENA_JOIN,
    EACTION_EVENT_HEARTARENA_COMPLETE,
    EACTION_EVENT_HEARTARENA_GETPRIZE,
    EACTION_EVENT_SHARE_COMPLETE,
    EACTION_EVENT_MAGICROOM_MICOMPLETE,
    EACTION_EVENT_MAGICROOM_MECOMPLETE,
    EACTION_EVENT_MAGICROOM_HACOMPLETE,
    EACTION_EVENT_BEAUTYCONTEST_JOINCOMPLETE,
    EACTION_EVENT_BEAUTYCONTEST_RATERCOMPLETE,
    EACTION_EVENT_FLASHING_JOINCOMPLETE,
    EACTION_EVENT_BEAUTYCOMPETITION_COMPLETE,
    EACTION_SUITHONOR_STATUSCHANGED,
    EACTION_ACHIEVE_ACTIVE,
    EACTION_DAILYEXCHANGE_COMPLETE,
    EACTION_CLOTHSALE_STATUSCHANGED,
    EACTION_ENLIVEN_STATUSCHANGED,
    EACTION_LADIES_POWERRECOVER, // 淑女体力回复
    EACTION_LADIES_CLOTH_MAXOVER, // 淑女成品服装表格溢出
    EACTION_LADIES_MATERIAL_MAXOVER, // 淑女原料表格溢出
    EACTION_AUTOMAX,


}
/// <summary>
/// Explicit values 0 to 6; ECLOTH_ORIGIN_DEFAULT is 0, so a zeroed field reads as the default
/// origin.
/// </summary>
public enum EGameClothOrigin {
    ECLOTH_ORIGIN_DEFAULT = 0,          // 默认
    ECLOTH_ORIGIN_MAKER = 1,            // 服装工坊
	ECLOTH_ORIGIN_ACTIVITY = 2,         // 限时活动
	ECLOTH_ORIGIN_DEXCHANGE = 3,        // 日常兑换
	ECLOTH_ORIGIN_MAGICROOM = 4,        // 魔力衣橱
    ECLOTH_ORIGIN_HEARTARENA = 5,       // 争霸赛
    ECLOTH_ORIGIN_ACHIEVE = 6,           // 成就

}
/// <summary>
/// The real item kinds are single bits (1, 2, 4, 8, 16), so they can be tested with a mask.
/// </summary>
public enum EGameItemType
{
	EITEM_TYPE_MONEY = 1, // 金币
	EITEM_TYPE_GEM = 2, // 钻石
	EITEM_TYPE_MATERIAL = 4, // 原料
	EITEM_TYPE_ATTIRE = 8, // 服装	
    EITEM_TYPE_POWER = 16, // 体力
	/// <summary>
	/// 0x11 is 17 in decimal, a value none of the other members use.
	/// </summary>
	EITEM_TYPE_INVALID = 0x11, // 无效类型
}
/// <summary>
/// Each member is its own power of two, from 1 up to 262144, so several screens can be combined in
/// one int mask and tested with a bitwise AND.
/// </summary>
public enum EGameStatusFlag
{
	EGAME_STATUSFLAG_MAIN	             =  1, // 主界面
	EGAME_STATUSFLAG_MAP		         =  2, // 地图
	EGAME_STATUSFLAG_AVT		         =  4, // 形象界面
	EGAME_STATUSFLAG_MAP_FROMAVT         =  8,
	EGAME_STATUSFLAG_ATTIRE_DEPOT        = 16, // 仓库-服装
	EGAME_STATUSFLAG_ATTIRE_MAKE         = 32, // 制衣
	EGAME_STATUSFLAG_SHOP		         = 64, // 店铺
	EGAME_STATUSFLAG_BSTREET_WND         =128, // 店铺
	EGAME_STATUSFLAG_MISSION_ORDER       =256, // 订单任务
	EGAME_STATUSFLAG_MISSION_DAILY       =512, // 日销任务
    EGAME_STATUSFLAG_SHOP_ADPT           =1024,
    EGAME_STATUSFLAG_ATTIRE_MAGIC        =2048, // 试衣间
    EGAME_STATUSFLAG_SALON               =4096,
    EGAME_STATUSFLAG_STORE               =8192,
    EGAME_STATUSFLAG_AIGOSHOP            =16384, // 小女孩商店
    EGAME_STATUSFLAG_ATTIRE_EVA          =32768,  // 试装评分界面
	EGAME_STATUSFLAG_SETCOUNTERGOODS     =65536,  // 购物车界面   
    EGAME_STATUSFLAG_ATTIRE_FREE         =131072, // 衣服免费检测界面
    EGAME_STATUSFLAG_SHOP_AIDE			 =262144,

}
public enum EGameTalkFaces{
    EGAMETALK_FACE_NONE = 0,    // 静
    EGAMETALK_FACE_JINGXI = 1,  // 惊喜
    EGAMETALK_FACE_GAOXING = 2, // 高兴
    EGAMETALK_FACE_CHIJING = 3, // 吃惊
    EGAMETALK_FACE_SHENGQI = 4, // 生气
    EGAMETALK_FACE_NANWEIQING = 5, //难为情
    EGAMETALK_FACE_SHANGXIN = 6,   // 伤心
    EGAMETALK_FACE_XINGFEN = 7,  // 兴奋
    EGAMETALK_FACE_BUXIE = 8, // 不屑
    EGAMETALK_FACE_BISHI = 9, // 鄙视
}
/// <summary>
/// Each value is one more than the level in its name, because 0 is kept for no VIP status; for
/// example EGAMEVIP_LEV_3 is 4.
/// </summary>
public enum EGameVIP
{
	EGAMEVIP_NONE        = 0,// 不是VIP
	EGAMEVIP_LEV_0		 = 1,// vip0服装最大和体力最大
	EGAMEVIP_LEV_1		 = 2,// vip1原料最大
	EGAMEVIP_LEV_2		 = 3,// vip2服装和体力
	EGAMEVIP_LEV_3		 = 4,// vip3欣赏人物5秒变3秒
	EGAMEVIP_LEV_4		 = 5,// vip4妙计次数提升一次
	EGAMEVIP_LEV_5		 = 6,// vip5工作正确率
	EGAMEVIP_LEV_6		 = 7,// vip6魔力衣柜
	EGAMEVIP_LEV_7		 = 8,// vip7买衣服时间缩短
	EGAMEVIP_LEV_8		 = 9,// vip8卖衣服错综复杂次数增加
	EGAMEVIP_LEV_9		 = 10,// vip9vip价格安利次数增加，正常到贵宾
}
/// <summary>
/// The value equals the hit count, 3 through 10, one member for each of the eight
/// ECENSUSINDX_HEARTARENA_* slots in ELadiesCensusIndx.
/// </summary>
public enum EHeartArenaHits
{
	EHEARTARENA_HITS_3 = 3,
	EHEARTARENA_HITS_4 = 4,
	EHEARTARENA_HITS_5 = 5,
	EHEARTARENA_HITS_6 = 6,
	EHEARTARENA_HITS_7 = 7,
	EHEARTARENA_HITS_8 = 8,
	EHEARTARENA_HITS_9 = 9,
	EHEARTARENA_HITS_10=10,
}
/// <summary>
/// Implicit values count up from 0, so ECENSUSINDX_HEARTARENA_THREEHITS is 19,
/// ECENSUSINDX_HEARTARENA_TENHITS is 26, and ECENSUSINDX_AUTOMAX is 44, the number of statistic
/// slots.
/// </summary>
public enum ELadiesCensusIndx
{
	ECENSUSINDX_MAPMISSION_FINISHNUM,
	ECENSUSINDX_CLOTHMAKE_MAKETIMES ,
	ECENSUSINDX_BEAUTYCONTEST_JOIN ,
	ECENSUSINDX_BEAUTYCONTEST_RATER ,
	ECENSUSINDX_FLASHING_TIMES ,
	ECENSUSINDX_BEAUTYCOMPETITION_JOIN ,
	ECENSUSINDX_SUITHORNOR_OWNNUM ,
	ECENSUSINDX_DAILYEXCHANGE_TIMES ,
	ECENSUSINDX_BSTREET_EXPLORTIME ,
	ECENSUSINDX_MATERIAL_OWNGOLDMATERIAL ,
	ECENSUSINDX_MISSIONDAILYSALE_FINISHNUM ,
	ECENSUSINDX_CHALLEAGE_WIN ,
	ECENSUSINDX_CHALLEAGE_LOSE ,
	ECENSUSINDX_MISSIONORDER_FINISHNUM ,
	ECENSUSINDX_SHARE_TIMES ,
	ECENSUSINDX_MAGICROOM_MIHITS ,
	ECENSUSINDX_MAGICROOM_MEHITS ,
	ECENSUSINDX_MAGICROOM_HAHITS ,
	ECENSUSINDX_FRIENDS_NUM ,
	ECENSUSINDX_HEARTARENA_THREEHITS ,
	ECENSUSINDX_HEARTARENA_FOURHITS ,
	ECENSUSINDX_HEARTARENA_FIVEHITS ,
	ECENSUSINDX_HEARTARENA_SIXHITS ,
	ECENSUSINDX_HEARTARENA_SEVENHITS ,
	ECENSUSINDX_HEARTARENA_EIGHTHITS  ,
	ECENSUSINDX_HEARTARENA_NINEHITS  ,
	ECENSUSINDX_HEARTARENA_TENHITS  ,
	ECENSUSINDX_SHOPSALE_TOTALGOLD  ,
	ECENSUSINDX_SHOPSALE_HAIRSALE  ,
	ECENSUSINDX_SHOPSALE_DRESSSALE  ,
	ECENSUSINDX_SHOPSALE_OVERCOATSALE   ,
	ECENSUSINDX_SHOPSALE_CLOTHSALE ,
	ECENSUSINDX_SHOPSALE_PANTSSALE  ,
	ECENSUSINDX_SHOPSALE_SOCKSSALE  ,
	ECENSUSINDX_SHOPSALE_SHOOESSALE ,
	ECENSUSINDX_SHOPSALE_ACCESSSALE,
	ECENSUSINDX_CLOTHDEPOT_OWNHAIR,
	ECENSUSINDX_CLOTHDEPOT_OWNDRESS,
	ECENSUSINDX_CLOTHDEPOT_OWNOVERCOAT,
	ECENSUSINDX_CLOTHDEPOT_OWNCLOTH,
	ECENSUSINDX_CLOTHDEPOT_OWNPANTS,
	ECENSUSINDX_CLOTHDEPOT_OWNSOCKS,
	ECENSUSINDX_CLOTHDEPOT_OWNSHOOES,
	ECENSUSINDX_CLOTHDEPOT_OWNACCESS,
	ECENSUSINDX_AUTOMAX,
}
/// <summary>
/// Declared without an access modifier, so it is internal and cannot be used outside this assembly;
/// the same holds for ELadiesStoreLabel.
/// </summary>
enum ELadiesStoreCostCurrency{
	ESTORECOST_GOLD = 1,
	ESTORECOST_GEM = 2,
	ESTORECOST_STAR = 3,
	ESTORECOST_RMB = 4,
}
/// <summary>
/// ESTORE_LABEL_MAX is 4, one past the last label, while ESTORE_LABEL_NONE keeps 0.
/// </summary>
enum ELadiesStoreLabel
{
	ESTORE_LABEL_NONE = 0,
	ESTORE_LABEL_COMMODITY = 1, // 热卖商品
	ESTORE_LABEL_EXCHANGE = 2, // 星级兑换
	ESTORE_LABEL_GIFT = 3, // 精美礼包
	ESTORE_LABEL_MAX=4,
}
public enum EMaterialLv {
	EMaterial_LV_White = 1,
    EMaterial_LV_Green = 2,
    EMaterial_LV_Blue = 3,
    EMaterial_LV_Purple = 4,
    EMaterial_LV_Orange = 5,
	EMaterial_LV_Gold = 6,
}
/// <summary>
/// The grade rises with the value, from F = 1 to S = 5, so a higher number means a better result;
/// EMISSIONEVA_LV_AUTOMAX is 6.
/// </summary>
public enum EMissionEvaLV
{
	EMISSIONEVA_LV_NONE = 0,//无

    EMISSIONEVA_LV_F = 1, // F
    EMISSIONEVA_LV_C = 2, // C
    EMISSIONEVA_LV_B = 3,// B
    EMISSIONEVA_LV_A = 4,// A
    EMISSIONEVA_LV_S = 5, // S
	EMISSIONEVA_LV_AUTOMAX = 6,
}
/// <summary>
/// EMISSIONGIFT_PART_MAX has no explicit value and takes 7, one past the last part, while the real
/// parts run from 1 to 6.
/// </summary>
public enum EMissionGiftPart
{
	EMISSIONGIFT_PART_HAIR = 1 ,
	EMISSIONGIFT_PART_SHOOES = 2 ,
	EMISSIONGIFT_PART_SOCKS = 3 ,
	EMISSIONGIFT_PART_PANTS = 4 ,
	EMISSIONGIFT_PART_CLOTH = 5 ,
	EMISSIONGIFT_PART_ACCESS = 6 ,
	EMISSIONGIFT_PART_MAX,
}
/// <summary>
/// EMISSION_LOTTOLEV_AUTOMAX is 4, one past the three real levels, which start at 1.
/// </summary>
public enum EMissionLottoLev
{
	EMISSION_LOTTOLEV_ONE = 1,
	EMISSION_LOTTOLEV_TWO = 2,
	EMISSION_LOTTOLEV_THR = 3,
	EMISSION_LOTTOLEV_AUTOMAX=4,
}
/// <summary>
/// Values 0 to 9 with EActivity_AUTOMAX at 10; two members are spelled with the prefix EACtivity_,
/// and code must use that exact casing.
/// </summary>
public enum EAcitivityType
{
    EActivity_None = 0,
    EActivity_Beauty_Competition = 1,
    EActivity_Beauty_Contest = 2,
    EActivity_Beauty_Flashing = 3,
    EActivity_Daily_Exchange = 4,
    EActivity_Heart_FristArena = 5,
    EACtivity_Heart_SecondArena = 6,
    EACtivity_Monthly_Attend = 7,
    EActivity_Ladies_Challenge = 8, //淑女服装挑战
    EActivity_DwarfTreasure = 9,    //小精灵宝藏

    EActivity_AUTOMAX = 10, 

}
/// <summary>
/// Six numbered nInput_N / nInput_N_Num field pairs, 0 through 5, each pair sharing the same index.
/// </summary>
public struct ClothingBasicData
{
    public int nID;
    public string strName;
    public int nInput_0;
    public int nInput_0_Num;
    public int nInput_1;
    public int nInput_1_Num;
    public int nInput_2;
    public int nInput_2_Num;
    public int nInput_3;
    public int nInput_3_Num;
    public int nInput_4;
    public int nInput_4_Num;
    public int nInput_5;
    public int nInput_5_Num;
    public int nCost;
    public int nDestSaleNum;
    public int nMainAdd;
    public int nHelperAdd;
    public int nSalePrice;
	public int nVersion;
	public int nNum;
	public int nCurSaleNum;
}
public struct ClothingOffset
{
    public int nLeft;
    public int nTop;
    public int nWidth;
    public int nHeight;
}
/// <summary>
/// prefab_0 goes with offset_0 and prefab_1 with offset_1.
/// </summary>
public struct ClothingResInfo
{
    public int nID;
    public UnityEngine.Object prefab_0;
    public UnityEngine.Object prefab_1;
    public ClothingOffset offset_0;
    public ClothingOffset offset_1;
}
