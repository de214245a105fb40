/*
 * Tab controller for the activities screen. SetIndex shows the window at the chosen index,
 * stretches that tab's button to 1.2 times its height and resets the other buttons. Close hides
 * the screen and releases clothing bundles that GameData.IsUsed does not report as used. Enabling
 * and disabling report entering and leaving the "Huodong" scene to statistics.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivitiesWindow : MonoBehaviour 
{
	public List<GameObject> m_WindowList = new List<GameObject>();
	public List<GameObject> m_ButtonList = new List<GameObject>();

	// Use this for initialization
	void Start () {
		
	}
	
	void SetIndex(int nIndex)
	{
		for(int i = 0;i < m_WindowList.Count;i++)
		{
			if(nIndex == i)
			{
				m_WindowList[i].SetActive(true);
			}
			else
			{
				m_WindowList[i].SetActive(false);
			}
		}

		for(int i = 0;i < m_ButtonList.Count;i++)
		{
			if(nIndex == i)
			{
				m_ButtonList[i].transform.localScale = new Vector3(1,1.2f,1);
			}
			else
			{
				m_ButtonList[i].transform.localScale = new Vector3(1,1,1);
			}
		}

		// Returning to tab 0 also resets the first window to its part view through Open(-1).
		if(nIndex == 0)
		{
			m_WindowList[0].SendMessage("Open",-1,SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Forwards a part index to the first window's Open, so -1 shows its part view and 0 or higher
	/// shows that sub-window.
	/// </summary>
	void SetPart(int nPart)
	{
		m_WindowList[0].SendMessage("Open",nPart,SendMessageOptions.DontRequireReceiver);
	}

	void Select_0()
	{
		SetIndex(0);
	}

	void Select_1()
	{
		SetIndex(1);
	}

	void Select_2()
	{
		SetIndex(2);
	}

	void Select_3()
	{
		SetIndex(3);
	}

	//关闭
	void Close()
	{
        this.gameObject.SetActive(false);

        //释放掉预制体的显示缓存
        ClothingResManager.GetInit().ClearAllAssetBundle(false);
	}

    void OnEnable()
    {
        //统计
        StatAgent.EntryScene("Huodong");
    }

    void OnDisable()
    {
        //统计
        StatAgent.QuitScene("Huodong");
    }
}
