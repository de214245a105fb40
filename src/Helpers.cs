/*
 * Keeps client-side caches of the player's server state. Each helper is a singleton that posts its
 * request through HelperRequest.Ask and, when the reply succeeds, rewrites its cache from the JSON
 * before the caller's callback runs. Replies are read with LitJson indexers and casts, so a
 * missing key or a mismatched type throws inside the reply handler. PlayerHelper.AddItem sends
 * rewards into the player's own counters or into the material and clothing caches.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Posts a helper's request; on success the helper keeps what it needs of the reply, then the
/// caller's callback gets the reply in any case.
/// </summary>
public static class HelperRequest
{
	public static void Ask(GameAssumpsit ps, Action<JsonData> keep, Action<JsonData> cb)
	{
		Singleton<UnityHttpHelper>.InStance().PostLit(ps, 15000, delegate(JsonData resp)
		{
			// keep runs first, so the callback already sees the updated cache. The callback runs
			// even when the result is not EC_SUCCESS, so callers must check the result themselves.
			if ((int)resp["result"] == (int)EErrorCode.EC_SUCCESS && null != keep)
			{
				keep(resp);
			}
			if (null != cb)
			{
				cb(resp);
			}
		});
	}
}

/// <summary>
/// The player: name, current mission, gold, gems, welfare flags and the outfit worn.
/// </summary>
public class PlayerHelper : Singleton<PlayerHelper>
{
	public string mUID = string.Empty;
	public string mName = string.Empty;
	public int mPoint;			// 当前任务ID
	public int nMap;			// 当前地图
	public List<int> mLadiesWealFlag = new List<int>();	// 福利标记
	public AvtData mAvtData;	// 身上的服装

	/// <summary>
	/// Money and gems change only through the login reply, AddItem and SetGem.
	/// </summary>
	private int mMoney;
	private int mGem;

	public int GetMoney()
	{
		return mMoney;
	}

	public int GetGem()
	{
		return mGem;
	}

	public void SetGem(int nGem)
	{
		mGem = nGem;
	}

	/// <summary>
	/// Item types other than these four are ignored. For a material, param is the ID and param1 the
	/// count. An attire is appended even if it is already owned.
	/// </summary>
	public void AddItem(ItemDesc item)
	{
		switch ((EGameItemType)item.type)
		{
		case EGameItemType.EITEM_TYPE_MONEY:
			mMoney += item.param;
			break;
		case EGameItemType.EITEM_TYPE_GEM:
			mGem += item.param;
			break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
			Singleton<MaterialDepotHelper>.InStance().AddMaterial(item.param, item.param1);
			break;
		case EGameItemType.EITEM_TYPE_ATTIRE:
			Singleton<AttrireDepotHelper>.InStance().m_Clothes.Add(item.param);
			break;
		}
	}

	public void OnAskLadiesInitializeInfo(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_LOGIN_ASKLADIESINFO), delegate(JsonData resp)
		{
			mName = (string)resp["name"];
			mPoint = (int)resp["mission"];
			mMoney = (int)resp["money"];
			mGem = (int)resp["gem"];
			// The flags are cleared before refilling, so a repeated login does not double them.
			mLadiesWealFlag.Clear();
			for (int i = 0; i < resp["flags"].Count; i++)
			{
				mLadiesWealFlag.Add((int)resp["flags"][i]);
			}
			// Each key of "avt" must name an AvtData field. Fields missing from the reply keep
			// their defaults, and all fields are written to the same instance before it is stored.
			object avt = new AvtData();
			foreach (string key in resp["avt"].Keys)
			{
				typeof(AvtData).GetField(key).SetValue(avt, (int)resp["avt"][key]);
			}
			mAvtData = (AvtData)avt;
		}, cb);
	}
}

public class MaterialDepotHelper : Singleton<MaterialDepotHelper>
{
	private Dictionary<int, LadiesAsset> m_Materials = new Dictionary<int, LadiesAsset>();

	public LadiesAsset FindMaterial(int nID)
	{
		LadiesAsset asset;
		m_Materials.TryGetValue(nID, out asset);
		return asset;
	}

	public void AddMaterial(int nID, int nNum)
	{
		if (!m_Materials.ContainsKey(nID))
		{
			m_Materials[nID] = new LadiesAsset();
		}
		// A new ID starts from 0, so for example adding 3 and then 2 to material 70 leaves 5. A
		// negative nNum lowers the count.
		m_Materials[nID].num += nNum;
	}

	public void OnAskMaterialDepotInfo(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_MATERIALDEPOT_ASK_INITIALIZE), delegate(JsonData resp)
		{
			// The reply replaces the whole depot rather than adding to it.
			m_Materials.Clear();
			for (int i = 0; i < resp["materials"].Count; i++)
			{
				AddMaterial((int)resp["materials"][i]["id"], (int)resp["materials"][i]["num"]);
			}
		}, cb);
	}
}

public class PlayerMissionHelper : Singleton<PlayerMissionHelper>
{
	public Dictionary<int, MissionStatus> m_Status = new Dictionary<int, MissionStatus>();

	// 没有状态的任务还没有打过
	public MissionStatus FindMapMissionStatus(int nID)
	{
		MissionStatus status;
		m_Status.TryGetValue(nID, out status);
		return status;
	}

	public void OnAskLadiesMapMissionContent(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_MISSION_ASKINITIALIZE), delegate(JsonData resp)
		{
			m_Status.Clear();
			for (int i = 0; i < resp["missions"].Count; i++)
			{
				MissionStatus status = new MissionStatus();
				status.nID = (int)resp["missions"][i]["id"];
				status.nEva = (int)resp["missions"][i]["eva"];
				// If an ID appears twice in the reply, the later entry wins.
				m_Status[status.nID] = status;
			}
		}, cb);
	}
}

public class InvestContentHelper : Singleton<InvestContentHelper>
{
	public int m_time;					// 已投资次数
	public int[] m_prizes = new int[5];	// 每次投资的价格

	public void OnAskInvestContent(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_INVEST_ASK_CONTENT), delegate(JsonData resp)
		{
			m_time = (int)resp["time"];
			// The array stays at five entries, so the reply must carry at least five prices.
			for (int i = 0; i < m_prizes.Length; i++)
			{
				m_prizes[i] = (int)resp["prizes"][i];
			}
		}, cb);
	}

	public void OnAskInvestExe(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_INVEST_ASK_INVEST), delegate(JsonData resp)
		{
			// This reply uses the key "times", not "time", and "gem" holds the new total, which
			// replaces the stored gem count instead of adding to it.
			m_time = (int)resp["times"];
			Singleton<PlayerHelper>.InStance().SetGem((int)resp["gem"]);
		}, cb);
	}
}

public class MissionGiftHelper : Singleton<MissionGiftHelper>
{
	public int m_mask;		// 第 part 位：已领取
	public MissionGift[] m_prize = new MissionGift[6];

	public void OnAskMissionGift(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_MISSIONGIFT_ASK_CONTENT), delegate(JsonData resp)
		{
			m_mask = (int)resp["mask"];
			// All six gifts are rebuilt, so the reply must carry at least six entries.
			for (int i = 0; i < m_prize.Length; i++)
			{
				m_prize[i] = new MissionGift();
				m_prize[i].cloth = (int)resp["prizes"][i]["cloth"];
				m_prize[i].lv = (int)resp["prizes"][i]["lv"];
			}
		}, cb);
	}

	public void OnAskGetMissionGift(int part, Action<JsonData> cb)
	{
		CSAskMissionGiftPrize ps = new CSAskMissionGiftPrize();
		ps.part = part;
		HelperRequest.Ask(ps, delegate(JsonData resp)
		{
			// Part p sets bit p, so part 3 adds 8 to the mask and bit 0 is never used by a part.
			// The gift's cloth is appended to the owned list.
			m_mask |= 1 << part;
			Singleton<AttrireDepotHelper>.InStance().m_Clothes.Add((int)resp["cloth"]);
		}, cb);
	}
}

public class AchieveHelper : Singleton<AchieveHelper>
{
	public void OnAskAchieveInfo(Action<JsonData> cb)
	{
		// With no keep step the reply is only passed on to the callback.
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_ACHIEVE_ASK_INITIALIZE), null, cb);
	}
}

public class AttrireDepotHelper : Singleton<AttrireDepotHelper>
{
	/// <summary>
	/// The IDs are in reply order, with later rewards appended; an ID can appear twice.
	/// </summary>
	public List<int> m_Clothes = new List<int>();	// 拥有的服装

	public void OnAskClothDepotInitialze(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_CLOTHDEPOT_ASK_INITIALIZE), delegate(JsonData resp)
		{
			m_Clothes.Clear();
			for (int i = 0; i < resp["cloths"].Count; i++)
			{
				m_Clothes.Add((int)resp["cloths"][i]);
			}
		}, cb);
	}
}

public class SuitHornorHelper : Singleton<SuitHornorHelper>
{
	public void OnAskInitSuithornor(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_SUITHORNOR_ASK_INITIALIZE), null, cb);
	}
}

public class EnlivenHelper : Singleton<EnlivenHelper>
{
	public void OnAskEnlivenContent(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_ENLIVEN_ASK_CONTENT), null, cb);
	}
}

public class ChallengeHelper : Singleton<ChallengeHelper>
{
	public void OnAskLadiesChalleageAvt(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_CHALLENGE_ASK_AVTINFO), null, cb);
	}
}

public class ShopHelper : Singleton<ShopHelper>
{
	/// <summary>A decoration of the shop and its price.</summary>
	public class ShopBeautyElementTle
	{
		public string name;
		public int money;	// 金币
	}

	public void OnAskInitializeOfflineShop(Action<JsonData> cb)
	{
		HelperRequest.Ask(new GameAssumpsit(OpCode.OP_OFFLINESHOP_ASK_WHOISINFO), null, cb);
	}
}
