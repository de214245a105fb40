/*
 * Asks the player to spend m_nCost star materials, fixed at 5. On confirmation it checks the depot
 * count of material ID 76. Enough stock deducts it and switches from the theme screen to the
 * mission window; otherwise a notice window opens.
 */
using LitJson;
using UnityEngine;

// 星素材花费窗口
public class StarCostWindow : MonoBehaviour
{
	// 描述标签
	public GameObject m_Info_Label;

	private int m_nCost = 5;

	void Reset()
	{
		string strInfo = string.Format("需要花费 {0} 个星星素材，\n你确定要参加吗？", m_nCost);
		m_Info_Label.GetComponent<UILabel>().text = strInfo;
	}

	// 消费确认
	void Cost_Confirm()
	{
		GameObject ui_base = GameObject.FindWithTag("UI");

		// 拥有的数量
		int nHave = 0;

		LadiesAsset material = Singleton<MaterialDepotHelper>.InStance().FindMaterial(76);
		if (null != material)
		{
			// A missing depot entry counts as zero owned. Holding none gives 0 < 5, so the notice
			// path runs.
			nHave = material.num;
		}

		// 如果素材充足
		if (nHave >= m_nCost)
		{
			// 素扣除
			Singleton<MaterialDepotHelper>.InStance().AddMaterial(76, -m_nCost);

			ui_base.GetComponent<Base>().m_StarCostWindow.SetActive(false);
			ui_base.GetComponent<Base>().m_Attire_Theme.SetActive(false);
			ui_base.SendMessage("ResetThemeProgress", SendMessageOptions.DontRequireReceiver);
			ui_base.GetComponent<Base>().m_Mission.SetActive(true);
			ui_base.GetComponent<Base>().m_Mission.SendMessage("Reset", EUI_Type.Theme, SendMessageOptions.DontRequireReceiver);
		}
		// 如果素材不够
		else
		{
			ui_base.GetComponent<Base>().m_ConfirmWindow.SetActive(true);
			ui_base.GetComponent<Base>().m_ConfirmWindow.SendMessage("Reset", "星星素材不够，\n不能参加啊！", SendMessageOptions.DontRequireReceiver);
		}
	}
}
