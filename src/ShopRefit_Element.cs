/*
 * Shows one floor or carpet refit offer and reacts when it is picked. SetRefitData arrives by
 * SendMessage, stores the ShopRefit and writes its name and price into the label. SelectOne is
 * sent by the click handler on an element and reads that stored data. A nonzero nFloorID wins over
 * nCarpetID; if both are zero the label is empty and a pick does nothing. A pick either opens the
 * gold pay tip or hands the data to the refit confirm window and previews it in the shop scene.
 */
using LitJson;
using UnityEngine;

public class ShopRefit_Element : MonoBehaviour
{
	public GameObject m_InfoLabel;	// 描述标签

	private GameObject m_UI;

	private ShopRefit m_Data = new ShopRefit();

	// 设置装修信息
	void SetRefitData( ShopRefit data )
	{
		m_Data = data;

		string strContext = string.Empty;

		if (0 != m_Data.nFloorID)
		{
			strContext = string.Format("更换地板为：{0}，价格：{1}金币", m_Data.refitInfo.name, m_Data.refitInfo.money);
		}
		else if (0 != m_Data.nCarpetID)
		{
			strContext = string.Format("更换地毯为：{0}，价格：{1}金币", m_Data.refitInfo.name, m_Data.refitInfo.money);
		}
		
		m_InfoLabel.GetComponent<UILabel>().text = strContext;
	}

	void SelectOne()
	{
		// The UI root is looked up by tag on the first pick only and then reused.
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		// 如果是地板
		if (0 != m_Data.nFloorID)
		{
			// 如果金币不足
			if(Singleton<PlayerHelper>.InStance().GetMoney() < m_Data.refitInfo.money)
			{
				// 进入支付提示界面
				m_UI.GetComponent<Base>().m_PayTipWindow.SetActive(true);
				// Only a strictly smaller balance counts as short: 80 gold against a price of 100
				// lands here, while exactly 100 takes the purchase path.
				m_UI.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				m_UI.GetComponent<Base>().m_RefitConfirm.SetActive(true);
				// The confirm window gets the whole ShopRefit, so it sees the same price that was
				// just checked.
				m_UI.GetComponent<Base>().m_RefitConfirm.SendMessage("SetRefitData", m_Data, SendMessageOptions.DontRequireReceiver);

				m_UI.GetComponent<Base>().m_ShopRefitWindow.SetActive(false);

				m_UI.GetComponent<Base>().m_AinShop.SetActive(true);
				m_UI.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

				m_UI.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
				m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
				// The floor ID is sent after the scene's Reset, so it arrives last. The carpet
				// branch below repeats this window sequence with SetCarpet.
				m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("SetFloor", m_Data.nFloorID, SendMessageOptions.DontRequireReceiver);
			}
		}
		// 如果是地毯
		else if(0 != m_Data.nCarpetID)
		{
			// 如果金币不足
			if(Singleton<PlayerHelper>.InStance().GetMoney() < m_Data.refitInfo.money)
			{
				// 进入支付提示界面
				m_UI.GetComponent<Base>().m_PayTipWindow.SetActive(true);
				m_UI.GetComponent<Base>().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				m_UI.GetComponent<Base>().m_RefitConfirm.SetActive(true);
				m_UI.GetComponent<Base>().m_RefitConfirm.SendMessage("SetRefitData", m_Data, SendMessageOptions.DontRequireReceiver);

				m_UI.GetComponent<Base>().m_ShopRefitWindow.SetActive(false);

				m_UI.GetComponent<Base>().m_AinShop.SetActive(true);
				m_UI.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

				m_UI.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
				m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
				m_UI.GetComponent<Base>().m_AinShop_Scene.SendMessage("SetCarpet", m_Data.nCarpetID, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
