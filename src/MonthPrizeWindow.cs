using UnityEngine;

/// <summary>
/// The monthly attendance window; login fills its list (GameData.m_MonthPrize).
/// </summary>
public class MonthPrizeWindow : MonoBehaviour
{
	public class MonthPrize
	{
		public LadiesMonthlyAttendCtx ctx;
		public int nFlag;		// 1 已领取
		public int nCurDay;		// 本月今天
	}
}
