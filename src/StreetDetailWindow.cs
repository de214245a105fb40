/*
 * Shows the goods of one material street. Reset arrives by SendMessage with a street ID and sends
 * each goods ID to the element at the same index through SetMaterialID. An unknown street returns
 * early and leaves the elements as they were. Close hides this window, then reopens and resets the
 * street list.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

// 素材街查看窗口
public class StreetDetailWindow : MonoBehaviour
{
	// 标题标签
	public GameObject m_Title_Label;
	
	// 当前街的ID
	private int m_nStreetID;
	
	// 元素列表
	public List<GameObject> m_ElementList = new List<GameObject>();

	void Start()
	{
		m_Title_Label.GetComponent<UILabel>().text = "素材街详情";
	}
	
	void Reset(int nID)
	{
		m_nStreetID = nID;
		
		// 找到素材街数据
		BusinessStreetHelper.BusinssStreetTle Street = Singleton<BusinessStreetHelper>.InStance().FindBusinessStreet(m_nStreetID);
		if(null == Street)
		{
			return;
		}
		
		for (int i = 0; i < Street.nGoods.Length; i++)
		{
			// Element i gets goods i, so m_ElementList must hold at least as many entries as
			// nGoods.
			m_ElementList[i].SendMessage("SetMaterialID", Street.nGoods[i], SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// 关闭窗口
	void Close()
	{
		GameObject ui = GameObject.FindWithTag("UI");
		ui.GetComponent<Base>().m_StreetDetail.SetActive(false);
		
		ui.GetComponent<Base>().m_Street.SetActive(true);
		ui.GetComponent<Base>().m_Street.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
	}
}
