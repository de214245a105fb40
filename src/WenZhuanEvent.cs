/*
 * Runs the invest panel. On Start it wires the invest button and asks the server for the number of
 * investments already made. It then shows the gem price of the next one (from the prize list), how
 * many of the five chances remain, and the current gem balance. isInit becomes true only after a
 * successful first reply, and from then on OnEnable refreshes the labels from InvestContentHelper
 * without a new request. The button checks the balance against the price before asking the server
 * to carry out the investment.
 */
using System;
using UnityEngine;
using LitJson;

public class WenZhuanEvent : MonoBehaviour 
{
    bool isInit = false;

    public UIButton TouZiBtn;
    public UILabel GenLab;
    public UILabel TimeLab;

    public UILabel curGem;

    void Start()
    {
        TouZiBtn.SetUpEvent(TouZiEvent);


        Singleton<InvestContentHelper>.InStance().OnAskInvestContent((JsonData resp) =>
        {
            int result = (int)resp["result"];
            if (result == (int)EErrorCode.EC_SUCCESS)
            {
                int times = (int)resp["time"];              
                // Five uses means no chances are left, so the price shows 0 and "prizes" is not
                // read.
                if (times == 5)
                {
                    GenLab.text = 0.ToString();
                }
                else
                {
                    // Picks prizes[times] for times 0 to 4; any other value leaves GenLab
                    // unchanged.
                    for (int i = 0; i < 5; i++)
                    {
                        if (times == i)
                        {
                            int gen = (int)resp["prizes"][i];
                            GenLab.text = gen.ToString();
                        }
                    }
                }
                TimeLab.text = string.Format("你还有{0}次机会",5-times);

                isInit = true;
            }
            else
            {
                GameData.ShowNotice(result);
            }
        }
        );

        curGem.text = "你目前有钻石: " + Singleton<PlayerHelper>.InStance().GetGem();
    }

    void OnEnable()
    {
        if (isInit)
        {
            int time = Singleton<InvestContentHelper>.InStance().m_time;
            // Guards the array index: m_time 5 or more would be past the five prices, so 0 is
            // shown.
            if (time < 5)
            {
                GenLab.text = Singleton<InvestContentHelper>.InStance().m_prizes[time].ToString();
            }
            else
            {
                GenLab.text = 0.ToString();
            }
            TimeLab.text = string.Format("你还有{0}次机会", 5-time);

            curGem.text = "你目前有钻石: " + Singleton<PlayerHelper>.InStance().GetGem();
        }
    }

	/// <summary>
	/// Sends OpenWindow upward with the activity screen type; no receiver is required.
	/// </summary>
	void BackEvent(System.Object obj)
	{		
        SendMessageUpwards("OpenWindow", (int)EUI_Type.EUI_GameStatus_Activity, SendMessageOptions.DontRequireReceiver);
	}

	void TouZiEvent(System.Object obj)
	{
        if (Singleton<InvestContentHelper>.InStance().m_time < 5)
        {
            int nCurPrice = Singleton<InvestContentHelper>.InStance().m_prizes[Singleton<InvestContentHelper>.InStance().m_time];
            // When gems are short, the pay tip opens and no request is sent.
            if (Singleton<PlayerHelper>.InStance().GetGem() < nCurPrice)
            {
                Base.GetInit().m_PayTipWindow.SetActive(true);
                Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gem, SendMessageOptions.DontRequireReceiver);                
                return;
            }

            Singleton<InvestContentHelper>.InStance().OnAskInvestExe((JsonData resp) =>
            {
                int result = (int)resp["result"];
                if (result == (int)EErrorCode.EC_SUCCESS)
                {
                    int times = (int)resp["times"];
                    int gems = (int)resp["gems"];
                    if (times < 5)
                    {
                        GenLab.text = Singleton<InvestContentHelper>.InStance().m_prizes[times].ToString(); 
                    }
                    else
                    {
                        GenLab.text = 0.ToString();
                    }
                    TimeLab.text = string.Format("你还有{0}次机会", 5 - times);

                    curGem.text = "你目前有钻石: " + Singleton<PlayerHelper>.InStance().GetGem();

                    ItemDesc itemdesc = new ItemDesc();
                    itemdesc.type = (int)EGameItemType.EITEM_TYPE_GEM;
                    // The amount shown is the returned gems plus the price just paid: a price of
                    // 50 with gems 80 shows 130.
                    itemdesc.FillParam(gems + nCurPrice, 0);
                    GameData.ShowItemGet(itemdesc);

                    
                }
                else
                {
                    GameData.ShowNotice(result);
                }
            }
            );
         }
        else
        {
            Base.GetInit().m_NewbieTipWindow.SetActive(true);
            Base.GetInit().m_NewbieTipWindow.SendMessage("Reset", "已达到最大投资次数", SendMessageOptions.DontRequireReceiver);      
        }
    }

}
