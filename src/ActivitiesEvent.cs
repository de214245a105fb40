/*
 * Switches an activities panel between a main part view and one of several sub-windows held in
 * m_WindowList. Start sends three scroll values to m_Part_Obj, scaled by 1/640. Open(-1) shows the
 * part view and hides every window, while any other index hides the part view and shows only the
 * window at that index. Select_0 to Select_4, OpenWindow and GoBack all route into Open, and
 * OpenWindow arrives from child items through SendMessageUpwards.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 活动部分
/// </summary>

public class ActivitiesEvent : MonoBehaviour 
{
	public GameObject m_Part_Obj;
	public List<GameObject> m_WindowList = new List<GameObject>();
	
	/// <summary>
	/// Pixel-to-unit factor of 1/640, so 195 becomes about 0.3047 and 1000 becomes 1.5625.
	/// </summary>
	private float ftUIScale = 0.0015625f; // (1 / 640)

	void Start () 
	{
		m_Part_Obj.SendMessage("SetMinTop",195f * ftUIScale,SendMessageOptions.DontRequireReceiver);
		m_Part_Obj.SendMessage("SetMaxTop",1000f * ftUIScale,SendMessageOptions.DontRequireReceiver);
		m_Part_Obj.SendMessage("SetDest_Y",195f * ftUIScale,SendMessageOptions.DontRequireReceiver);
	}

    /// <summary>
    /// OnEnable 激活状态
    /// </summary>
    void OnEnable()
    {

    }

    /// <summary>
    /// Open
    /// </summary>
    /// <param name="nIndex"></param>
    private void Open(int nIndex)
    {
        // -1 is the return to the part view, used by GoBack and by OpenWindow(0).
        if (nIndex == -1)
        {
            m_Part_Obj.SetActive(true);

            for (int i = 0; i < m_WindowList.Count; i++)
            {
                // Null entries in the list are skipped.
                if (null != m_WindowList[i])
                {
                    m_WindowList[i].SetActive(false);
                }
            }
        }
        else
        {
            m_Part_Obj.SetActive(false);

            for (int i = 0; i < m_WindowList.Count; i++)
            {
                if (null != m_WindowList[i])
                {
                    // An index with no matching entry hides the part view and every window,
                    // leaving nothing shown.
                    if (nIndex == i)
                    {
                        m_WindowList[i].SetActive(true);
                    }
                    else
                    {
                        m_WindowList[i].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Select_0
    /// </summary>
    void Select_0()
    {
        Open(0);
    }
    /// <summary>
    /// Select_1
    /// </summary>
    void Select_1()
    {
        Open(1);
    }
    /// <summary>
    /// Select_2
    /// </summary>
    void Select_2()
    {
        Open(2);
    }
    /// <summary>
    /// Select_3
    /// </summary>
    void Select_3()
    {
        Open(3);
    }
    /// <summary>
    /// Select_4
    /// </summary>
    void Select_4()
    {
        Open(4);
    }
    /// <summary>
    /// Unlike the other selectors, this one leaves Open alone and swaps two global windows reached
    /// through Base.
    /// </summary>
    void Select_5()
    {
        Base.GetInit().m_ActivitiesWindow.SetActive(false);
        Base.GetInit().m_MonthPrizeWindow.SetActive(true);
    }

	/// <summary>
	/// Child ids are 1-based, so id 3 opens window 2 and id 0 becomes Open(-1), the return to the
	/// part view.
	/// </summary>
	void OpenWindow(int nIndex) { Open(nIndex - 1); }

	void GoBack()
	{
        Open(-1);
	}
}
