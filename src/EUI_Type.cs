//选美岛界面层级的UI定义
public enum EUI_Type 
{
    FreeChange = 0,//免费更换
    /// <summary>
    /// Shares the value 0 with FreeChange, so both names are one value, and converting 0 to a
    /// string may return either name.
    /// </summary>
    EUI_GameStatus_Activity = 0,//活动界面
    MissionChange = 1,//任务解锁
    Beauty = 2,//美照上传
    Display = 3,//展示
    Theme = 4,//主题更换
    PK = 5,//个性照抽奖（直接抽）

    //代币兑换系统
    Exchange_Day = 6,
    Exchange_Forever = 7,

    Buy_Local = 8,
    Buy_Net = 9,

    QuickBuy_Gold = 10,
    QuickBuy_Gem = 11,
    QuickBuy_Power = 12,

    Gaming_Gold = 13,
    Gaming_CrazyGold = 14,
    Gaming_Gem = 15,

    /// <summary>
    /// Values 16 and 17 are unused, so the numbering jumps from 15 to 18.
    /// </summary>
    Mall_Buy = 18,
    Mall_Exchange = 19,
    Mall_Present = 20,

    PayTip_Gold = 21,
    PayTip_Gem = 22,
    PayTip_Power = 23,

    FailTip_Free = 24,
    FailTip_Gold = 25,
    FailTip_Gem = 26,

};
