/*
 * Fills one street goods entry from a material ID. An unknown ID blanks the icon, name and count.
 * A known ID uses the material atlas with the sprite name material-{ID}, so ID 12 gives
 * material-12, and shows the table name. The count shows the depot quantity, or 0 when the depot
 * has no entry.
 */
using UnityEngine;
using LitJson;

// 素材街详情单一元素
public class StreetDetail_Element : MonoBehaviour
{
	private int m_nID;			// 道具ID
	
	public GameObject m_IconObj;		// 道具图标
	public GameObject m_NameLabel;		// 名称标签
	public GameObject m_NumLabel;		// 数量标签

	// 设置道具ID
	void SetMaterialID(int nID)
	{
		m_nID = nID;

		MaterialTle tle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(nID);
		if (null == tle)
		{
			m_IconObj.GetComponent<UISprite>().spriteName = string.Empty;
			m_NameLabel.GetComponent<UILabel>().text = string.Empty;
			m_NumLabel.GetComponent<UILabel>().text = string.Empty;
			return;
		}

		m_IconObj.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
		m_IconObj.GetComponent<UISprite>().spriteName = string.Format("material-{0}", nID);
		m_NameLabel.GetComponent<UILabel>().text = tle.strName;
		
		LadiesAsset material = Singleton<MaterialDepotHelper>.InStance().FindMaterial(nID);
		if(null == material)
		{
			m_NumLabel.GetComponent<UILabel>().text = string.Format("当前拥有：{0}个", 0);
			return;
		}
		
		m_NumLabel.GetComponent<UILabel>().text = string.Format("当前拥有：{0}个", material.num);
	}	
	
	void OnClick()
	{
		
	}
}
