/*
 * Panel of six stage-clear rewards. Start binds each button with a 1-based index and asks the
 * server for the gift state. On success it fills the panel and marks it initialized, so each later
 * OnEnable refreshes it. UpdateInfo reads the claim bitmask and prize list, sets each slot's icon
 * and its locked, claimed or claimable state, and then dresses the model in every prize cloth.
 * Claiming posts the slot index, and a success that returns a cloth shows the item and marks the
 * slot claimed locally.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class GuoGuanEvent : MonoBehaviour
{
    public List<UIButton> itemList = new List<UIButton>();
    public GameObject girlObj;
    public List<UISprite> iconList = new List<UISprite>();
    public List<UISprite> stateList = new List<UISprite>();
    public List<UISprite> blackList = new List<UISprite>();
	public List<UILabel> textList = new List<UILabel>();
	
    private bool isInit;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // Passes the slot number plus one, which GetItemEvent converts back with part - 1.
            itemList[i].SetUpEvent(GetItemEvent, i + 1);
        }

		Singleton<MissionGiftHelper>.InStance().OnAskMissionGift((JsonData resp) =>
		{
			int _ret = (int)resp["result"];
			if(_ret == (int)EErrorCode.EC_SUCCESS)
			{
				UpdateInfo();
				isInit = true;
			}
			else
			{
				GameData.ShowNotice(_ret);
			}
		});
    }

    void OnEnable()
    {
		if(isInit)
		{
			UpdateInfo();
		}
    }
	
	//刷新信息
	private void UpdateInfo()
	{
		int _mask = Singleton<MissionGiftHelper>.InStance().m_mask;
		MissionGift mg = null;
		int base_value = 0;
		MissionStatus _ms = null;
		
		// Always reads six slots, so m_prize and every UI list need at least six entries.
		for(int i = 0;i < 6;i++)
		{
			mg = Singleton<MissionGiftHelper>.InStance().m_prize[i];
			
	        // An empty slot is hidden but still runs through the icon and state setup below.
	        if (mg.cloth == 0)
	        {
	            itemList[i].gameObject.SetActive(false);
	        }
			
			//服装ICON
	        GameObject obj = GameObject.FindWithTag("GameData");
			UIAtlas atlas = null;
			string spriteName = string.Empty;
			obj.GetComponent<GameData>().GetClothingAtlas(mg.cloth,out atlas,out spriteName);
			iconList[i].atlas = atlas;
			iconList[i].spriteName = spriteName;
	
			//查看关卡是否开启
			_ms = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(mg.lv);
			// No status for the required stage means it is not reached yet, so the slot shows
			// "<lv>关解锁" over a dark cover.
			if(_ms == null)
			{
	            //等级不到
	            stateList[i].enabled = false;
	            itemList[i].enabled = false;
	            blackList[i].enabled = true;
				textList[i].enabled = true;
				textList[i].text = mg.lv + "关解锁";
			}
			else
			{
				// Slot i maps to bit i+1, leaving bit 0 unused. Example: a mask of 10 (binary
				// 1010) marks slots 0 and 2 as claimed.
				base_value = (int)Mathf.Pow(2,i + 1);
				int val = _mask & base_value;
				if (val != 0)
				{
					//已领取
		            stateList[i].spriteName = "element-40";
		            itemList[i].enabled = false;
		            blackList[i].enabled = false;
				}
				else
				{
					//未领取
		            stateList[i].spriteName = "element-39";
		            itemList[i].enabled = true;
		            blackList[i].enabled = false;
				}
				stateList[i].enabled = true;
				textList[i].enabled = false;
			}
		}
		
		ShowGirl();
	}

    void OnDisable()
    {

    }

    void GetItemEvent(object obj)
    {
        int part = (int)obj;
		
		Singleton<MissionGiftHelper>.InStance().OnAskGetMissionGift(part,(JsonData resp) =>
		{
			int _ret = (int)resp["result"];
			if(_ret == (int)EErrorCode.EC_SUCCESS)
			{
				int clothID = (int)resp["cloth"];
				// A successful reply with cloth 0 shows nothing and leaves the slot unchanged.
				if(clothID != 0)
				{
			        //提示
			        ItemDesc itemdesc = new ItemDesc();
			        itemdesc.type = (int)EGameItemType.EITEM_TYPE_ATTIRE;
			        itemdesc.FillParam(clothID, 1);
			        GameData.ShowItemGet(itemdesc);
					
					//状态刷新
		            stateList[part - 1].spriteName = "element-40";
		            itemList[part - 1].enabled = false;
				}
			}
			else
			{
				GameData.ShowNotice(_ret);
			}
		});
    }

    void BackEvent(object obj)
    {
		// 0 reaches an ActivitiesEvent OpenWindow as Open(-1), the return to its part view.
		base.SendMessageUpwards("OpenWindow", 0, SendMessageOptions.DontRequireReceiver);
    }
	
	//显示美女
	private void ShowGirl()
	{
	    // Unity truthiness skips the model when girlObj is unassigned.
	    if(girlObj)
	    {
			List<int> lst = new List<int>();
			for(int i = 0;i < Singleton<MissionGiftHelper>.InStance().m_prize.Length;i++)
			{
				lst.Add(Singleton<MissionGiftHelper>.InStance().m_prize[i].cloth);
			}
			AvtData avd = GameData.ConvertToAvtDataFromArray(lst);

			// Hides the model first, then applies the outfit, then shows it again.
			girlObj.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
			
			girlObj.SendMessage("Reset", avd, SendMessageOptions.DontRequireReceiver);
			
			girlObj.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);
	    }
	}
	
	//隐藏美女
	private void HideGirl()
	{
	    girlObj.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
	}
}
