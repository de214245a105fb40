/*
 * Forwards input from one refit element. A click sends SelectOne to m_Root. Drag deltas and press
 * state go to the refit window's DragEvent and PressEvent, with the UI root found by tag once and
 * cached.
 */
using LitJson;
using UnityEngine;

public class ShopRefit_Element_Event : MonoBehaviour
{
	public GameObject m_Root;

	private GameObject m_UI;

	void OnClick()
	{
		m_Root.SendMessage("SelectOne", SendMessageOptions.DontRequireReceiver);
	}

	void OnDrag(Vector2 delta)
	{
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		// 拖动监听装修界面
		m_UI.GetComponent<Base>().m_ShopRefitWindow.SendMessage("DragEvent", delta, SendMessageOptions.DontRequireReceiver);
	}

	void OnPress(bool isDown)
	{
		if (null == m_UI)
		{
			m_UI = GameObject.FindWithTag("UI");
		}

		// 按压点
		m_UI.GetComponent<Base>().m_ShopRefitWindow.SendMessage("PressEvent", isDown, SendMessageOptions.DontRequireReceiver);
	}
}
