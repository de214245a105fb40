/*
 * Shows one gem offer with base gems, a bonus, the total and the price in yuan. Clicking
 * recomputes these values and asks for confirmation through CueWindow, whose OK callback BuyFun
 * starts a payment through ShareManager. The bonus is FirstRewardGem while the player's
 * mLadiesWealFlag lacks 8000, and RewardGem once it contains it.
 */
using UnityEngine;

public class BuyGemInfo : MonoBehaviour
{
    public UIButton BuyBtn;
    public UILabel BaseGemLab;
    public UILabel RewardGemLab;
    public UILabel totalGemLab;
    public UILabel RMBLab;

    public int BaseGem;
    public int FirstRewardGem;
    public int RewardGem;

    public int RMB;


    /// <summary>
    /// Set only on the buy path, so BuyFun charges for the total the player confirmed.
    /// </summary>
    int toalGem;
    // Use this for initialization
    void Start()
    {
        BuyBtn.SetUpEvent(BuyEvent, "");
        UpdateGem();
    }

    void BuyEvent(object obj)
    {
        UpdateGem(true);
    }

    public void UpdateGem(bool isBuy = false)
    {
        BaseGemLab.text = BaseGem.ToString();
        int reward = 0;
        // Example: base 60, first bonus 60 and normal bonus 6 give a total of 120 before the flag
        // is present and 66 after.
        if (!Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Contains(8000))
        {
            reward = FirstRewardGem;
            RewardGemLab.text = FirstRewardGem.ToString();
        }
        else
        {
            reward = RewardGem;
            RewardGemLab.text = RewardGem.ToString();
        }

        totalGemLab.text = (BaseGem + reward).ToString();
        RMBLab.text = RMB.ToString() + "元";

        if (isBuy)
        {
            toalGem = BaseGem + reward;
            CueWindow.GetInit().Open("你确定要消费" + RMB + "元获得" + toalGem + "宝石吗?", true, BuyFun);
        }
    }

    void BuyFun()
    {
        // On 360 or UC the price maps to a product id, for example 1 to 2, 20 to 5 and 500 to 9,
        // and any other price keeps id 0.
        if (ServerInfo.GetInit().CurPlatform == E_Platform.Platform_360 || ServerInfo.GetInit().CurPlatform == E_Platform.Platform_UC)
        {
            int id = 0;
            switch (RMB)
            {
                case 1:
                    id = 2;
                    break;
                case 5:
                    id = 3;
                    break;
                case 10:
                    id = 4;
                    break;
                case 20:
                    id = 5;
                    break;
                case 50:
                    id = 6;
                    break;
                case 100:
                    id = 7;
                    break;
                case 200:
                    id = 8;
                    break;
                case 500:
                    id = 9;
                    break;
            }
            // The amount is passed as RMB * 100, so 10 yuan is sent as 1000.
            ShareManager.GetInit().Pay_360(RMB * 100, id, toalGem);
        }
        else
        {
            ShareManager.GetInit().Pay_360(RMB * 100, 0, toalGem);
        }
    }
}
