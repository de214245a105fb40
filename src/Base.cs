/*
 * Holds the UI root's window objects in public GameObject fields, and exposes the most recently
 * woken Base through a static accessor.
 */
using UnityEngine;

/// <summary>
/// The UI root (tagged "UI") and the windows of the game that the screens open.
/// </summary>
public class Base : MonoBehaviour
{
	public GameObject m_StartWindow;
	public GameObject m_WorldMapWindow;
	public GameObject m_ExitGameWindow;
	public GameObject m_UserName;
	public GameObject m_ConfirmWindow;
	public GameObject m_Cover_ChangeAttire;
	public GameObject m_GamePlacardWindow;
	public GameObject m_NewbieTipWindow;
	public GameObject m_PayTipWindow;
	public GameObject m_ActivitiesWindow;
	public GameObject m_MonthPrizeWindow;
	public GameObject m_ShopRefitWindow;
	public GameObject m_RefitConfirm;
	public GameObject m_AinShop;
	public GameObject m_AinShop_Scene;
	public GameObject m_Street;
	public GameObject m_StreetDetail;
	public GameObject m_StarCostWindow;
	public GameObject m_Attire_Theme;
	public GameObject m_Mission;

	private static Base pInit = null;

	void Awake()
	{
		// GetInit returns null until a Base has woken; a Base that wakes later replaces the
		// earlier one.
		pInit = this;
	}

	public static Base GetInit()
	{
		return pInit;
	}
}
