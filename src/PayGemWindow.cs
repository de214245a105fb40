/*
 * Gem shop window that registers itself as the static instance in Awake. Start collects every
 * child BuyGemInfo offer, and UpdateInfo re-runs UpdateGem on each so their bonus labels match the
 * current flag. UpdateInfo must run after Start has filled InfoList.
 */
using UnityEngine;

public class PayGemWindow : MonoBehaviour 
{
    private static PayGemWindow pInit = null;
    private BuyGemInfo[] InfoList;
    void Awake()
	{
		pInit = this;
	}
	
	public static PayGemWindow GetInit()
    {
        return pInit;
    }
	
	// Use this for initialization
	void Start ()
    {
        InfoList = this.gameObject.GetComponentsInChildren<BuyGemInfo>();
	}

    public void UpdateInfo()
    {
        for (int i = 0; i < InfoList.Length; i++)
        {
            InfoList[i].UpdateGem();
        }
    }
}
