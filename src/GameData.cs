/*
 * Holds the scene's atlases and the game-wide static state, and turns table rows and player data
 * into notices, outfits and best mission scores. It reads the table loaded by DBHelper and the
 * caches of PlayerHelper and PlayerMissionHelper, so both must be filled before these methods give
 * real results.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's shared data and atlases (the object tagged "GameData"), and the player's notices.
/// </summary>
public class GameData : MonoBehaviour
{
	public UIAtlas m_MaterialAtlas;		// 素材图集
	public UIAtlas m_ClothingAtlas;		// 服装图集

	public static int m_nCurPoint;										// 当前关卡点
	public static List<DailyAttendPrize> m_SevenDayPrize = new List<DailyAttendPrize>();
	public static int m_nSevenDaySign;									// 7天已签到
	public static List<MonthPrizeWindow.MonthPrize> m_MonthPrize = new List<MonthPrizeWindow.MonthPrize>();
	/// <summary>
	/// Maps a mission point ID to the best eva among its missions; Dispose_MissionData rebuilds it.
	/// </summary>
	public static Dictionary<int, int> m_PointBestEva = new Dictionary<int, int>();	// 关卡点的最好评价

	private static GameData pInit = null;

	void Awake()
	{
		pInit = this;
	}

	public static GameData GetInit()
	{
		return pInit;
	}

	public UIAtlas GetMaterialAtlas()
	{
		return m_MaterialAtlas;
	}

	// 服装图标，不存在的服装没有图标
	public void GetClothingAtlas(int nID, out UIAtlas atlas, out string spriteName)
	{
		// A cloth counts as known only if it has a "cloth" row. For example, 10401 gives the
		// clothing atlas and "clothing-10401", while an unknown ID gives a null atlas and an empty
		// name.
		bool known = null != Singleton<DBHelper>.InStance().Find("cloth", nID);
		atlas = known ? m_ClothingAtlas : null;
		spriteName = known ? string.Format("clothing-{0}", nID) : string.Empty;
	}

	// 是否正穿在身上
	public static bool IsUsed(int nID)
	{
		AvtData avt = Singleton<PlayerHelper>.InStance().mAvtData;
		// Reads every public field of the worn outfit and casts each to int, so AvtData's public
		// fields must all be int. An nID of 0 never matches, and mAvtData must already be set by
		// the login reply.
		foreach (System.Reflection.FieldInfo field in typeof(AvtData).GetFields())
		{
			if (nID != 0 && (int)field.GetValue(avt) == nID)
			{
				return true;
			}
		}
		return false;
	}

	public static void ShowNotice(int nCode)
	{
		CueWindow.GetInit().Open("操作失败，错误代码：" + nCode);
	}

	public static void ShowItemGet(ItemDesc item)
	{
		string strName;
		switch ((EGameItemType)item.type)
		{
		case EGameItemType.EITEM_TYPE_MONEY:
			strName = "金币×" + item.param;
			break;
		case EGameItemType.EITEM_TYPE_GEM:
			strName = "宝石×" + item.param;
			break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
			MaterialTle tle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(item.param);
			// Shows the material's name, or its ID if it has no row, followed by its count from
			// param1.
			strName = (null == tle ? item.param.ToString() : tle.strName) + "×" + item.param1;
			break;
		case EGameItemType.EITEM_TYPE_ATTIRE:
			string[] row = Singleton<DBHelper>.InStance().Find("cloth", item.param);
			// Column 3 of a cloth row is its name; column 2 is the AvtData field it occupies.
			strName = "服装：" + (null == row ? item.param.ToString() : row[3]);
			break;
		default:
			strName = item.param.ToString();
			break;
		}
		CueWindow.GetInit().Open("恭喜获得 " + strName);
	}

	// 每件服装放到它所在部位
	public static AvtData ConvertToAvtDataFromArray(List<int> lst)
	{
		object avt = new AvtData();
		foreach (int nID in lst)
		{
			string[] row = Singleton<DBHelper>.InStance().Find("cloth", nID);
			if (null != row)
			{
				// Column 2 names the AvtData field for the cloth. A later cloth for the same field
				// overwrites the earlier one, and IDs without a row are skipped.
				typeof(AvtData).GetField(row[2]).SetValue(avt, nID);
			}
		}
		return (AvtData)avt;
	}

	public static int MissionID_To_MissionPointID(int nMissionID)
	{
		foreach (string[] row in Singleton<DBHelper>.InStance().Rows("point"))
		{
			// Point rows list their mission IDs from column 3 on. The first point that lists the
			// mission wins, and 0 means no point lists it.
			if (System.Array.IndexOf(DBHelper.Ints(row, 3), nMissionID) >= 0)
			{
				return int.Parse(row[1]);
			}
		}
		return 0;
	}

	// 设置每个关卡点的最好通关评价
	public static void Dispose_MissionData()
	{
		m_PointBestEva.Clear();
		foreach (MissionStatus status in Singleton<PlayerMissionHelper>.InStance().m_Status.Values)
		{
			int nPoint = MissionID_To_MissionPointID(status.nID);
			// For example, if missions 1 and 2 both belong to point 7 with eva 5 and 4, point 7
			// keeps 5. Missions found in no point all collect under key 0.
			if (!m_PointBestEva.ContainsKey(nPoint) || m_PointBestEva[nPoint] < status.nEva)
			{
				m_PointBestEva[nPoint] = status.nEva;
			}
		}
	}
}
