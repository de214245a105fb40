using System;
using System.Text;

/// <summary>
/// A request to the game server; JsonMapper sends its public fields as the packet's "paras".
/// </summary>
public class GameAssumpsit
{
	public int op;

	public GameAssumpsit()
	{
	}

	public GameAssumpsit(OpCode code)
	{
		op = (int)code;
	}
}

public class CSAskGameVersion : GameAssumpsit
{
	public string version;	// 客户端版本
	public int resource;	// 资源版本
	public CSAskGameVersion() : base(OpCode.OP_LOGIN_ASKGAMEVERSION) { }
}

public class CSAskLogin : GameAssumpsit
{
	public string uid;
	public string version;
	public int resource;
	public CSAskLogin() : base(OpCode.OP_LOGIN_ASK) { }
}

public class CSAskDailyAttendInfo : GameAssumpsit
{
	public string uid;
	public CSAskDailyAttendInfo() : base(OpCode.OP_DAILYATTEND_ASKINFO) { }
}

public class CSAskMonthlyContent : GameAssumpsit
{
	public string uid;
	public CSAskMonthlyContent() : base(OpCode.OP_MONTHLY_ASK_CONTENT) { }
}

public class CSAskAnnouncement : GameAssumpsit
{
	public CSAskAnnouncement() : base(OpCode.OP_ANNOUNCEMENT_ASK) { }
}

public class CSAskPayRMB : GameAssumpsit
{
	public string strOrdreID;	// 订单号
	public int rmb;				// 金额（分）
	public int goodsid;
	public int num;
	public CSAskPayRMB() : base(OpCode.OP_PAYRMB_ASKPAY) { }
}

public class CSAskMissionGiftPrize : GameAssumpsit
{
	public int part;		// 奖励位置 1~6
	public CSAskMissionGiftPrize() : base(OpCode.OP_MISSIONGIFT_ASK_GETPRIZE) { }
}

/// <summary>
/// The protocol's form of a packet: Base64 of its UTF-8 text.
/// </summary>
public static class Base64Util
{
	public static string Encode(string text)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
	}

	public static string Decode(string text)
	{
		return Encoding.UTF8.GetString(Convert.FromBase64String(text));
	}
}

/// <summary>
/// The server's results (the same numbers as Notice).
/// </summary>
public enum EErrorCode
{
	EC_SUCCESS = 2,
	EC_GAME_VERSION = 5,			// 客户端版本过旧
	EC_GAMEVER_UPDATERES = 6,		// 需要更新资源
}

/// <summary>
/// The scenes in build order.
/// </summary>
public enum SceneSerialize
{
	LOGIN = 1,		// 资源更新，游戏由此开始
	LOADING = 2,
	GAME = 3,
}

/// <summary>
/// Goods ids of the welfare purchases.
/// </summary>
public enum EActivityPayID
{
	EACTIVITY_LADIEWEAL_PAYGIFT = 0,	// 首充
	EACTIVITY_LADIEWEAL_PAYGIFT2 = 1,
}

public class DailyAttendPrize
{
	public int days;
	public int type;
	public int num;
}

public class LadiesMonthlyAttendCtx
{
	public int days;
	public int ptype;
	public int param;
	public int param1;
	public int recost;
}

public class LadiesAnnouncement
{
	public string title;
	public string ctx;
}

public class MissionPoint
{
	public int nMap;		// 所在地图
}

public class MissionStatus
{
	public int nID;			// 任务ID
	public int nEva;		// 评价 EMissionEvaLV
}

public class MissionGift
{
	public int cloth;		// 服装ID
	public int lv;			// 解锁关卡
}

public class MaterialTle
{
	public string strName;
}

public class LadiesAsset
{
	public int num;
}

public class ItemDesc
{
	public int type;		// EGameItemType
	public int param;		// ID或数量
	public int param1;		// 数量

	public void FillParam(int _param, int _param1)
	{
		param = _param;
		param1 = _param1;
	}
}
