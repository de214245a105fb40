/*
 * Runs the login screen. Each login button opens a network overlay and posts a login request. A
 * success reply starts a chain of data requests, each issued from the previous one's callback, so
 * they run one after another. The last callback, after the announcement request, calls
 * LogIn_Success. It closes the overlay, sets CommonData.bLogIn, plays a start sound and schedules
 * EventFun to switch to the world map. Once bLogIn is set, a login button skips the server and
 * goes straight to LogIn_Success. Every non-success login reply closes the overlay.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using LitJson;

public class StartWindow : MonoBehaviour {

	public UIButton AccountBtn;
	public UIButton YouKeBtn;
	public UIButton LockBtn;

	void Start()
	{
		// The HTTP helper is set up in Start, before the buttons get their handlers, so every
		// later PostLit uses this server and key.
		Singleton<UnityHttpHelper>.InStance().Initialize(ServerInfo.GetInit().m_strServer, ServerInfo.GetInit().m_strKeys);

		// 设置点击监听
		AccountBtn.SetUpEvent(AccountLogInEvent, string.Empty);
		YouKeBtn.SetUpEvent(YouKeLogInEvent, string.Empty);
		LockBtn.SetUpEvent(LockEvent, string.Empty);
	}
	
	// 账号登陆事件
	void AccountLogInEvent(object obj)
	{
		// When bLogIn is already set, no request is sent. The overlay opened below has a live time
		// of zero, so it stays up until a reply handler or LogIn_Success closes it.
		if (!CommonData.bLogIn)
		{
			// 登陆提示界面
			SmallLoading.GetInit().Open(0f, false, false);

			if (Application.platform != RuntimePlatform.WindowsEditor)
			{
				// 360平台
				CommonData.iPlatform = 1;			
				// Outside the Windows editor, login is handed to ShareManager with iPlatform 1.
				// The editor instead uses the device identifier as uid and logs in directly.
				ShareManager.GetInit().Login360();
			}
			else
			{
				Singleton<PlayerHelper>.InStance().mUID = SystemInfo.deviceUniqueIdentifier;
				LogIn(0);
			}
		}
		else
		{
			LogIn_Success();
		}
	}
	
	// 游客登陆事件
	void YouKeLogInEvent(object obj)
	{
		if (!CommonData.bLogIn)
		{
			// 登陆提示界面
			SmallLoading.GetInit().Open(0f, false, false);

			// The guest path sets iPlatform 0 and uses the device identifier as uid, whatever the
			// runtime platform.
			CommonData.iPlatform = 0;

			Singleton<PlayerHelper>.InStance().mUID = SystemInfo.deviceUniqueIdentifier;
			LogIn(0);
		}
		else
		{
			LogIn_Success();
		}
	}

	void LockEvent(object obj)
	{
		
	}

	void Update () {
		// Escape opens the exit window on any frame, even while a login reply is pending.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			GameObject ui = GameObject.FindWithTag("UI");
			ui.GetComponent<Base>().m_ExitGameWindow.SetActive(true);
			ui.GetComponent<Base>().m_ExitGameWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// 登录
	void LogIn(int _loginType)
	{
		int nResult = -1;
		
		// 请求登录
		CSAskLogin ps = new CSAskLogin();
		// The request carries the stored uid, the version from ServerInfo and the integer saved in
		// PlayerPrefs under m_KeyVal. That integer reads as 0 if it was never saved.
		ps.uid = Singleton<PlayerHelper>.InStance().mUID;
		ps.version = ServerInfo.GetInit().m_strVersion;
		ps.resource = PlayerPrefs.GetInt(ServerInfo.GetInit().m_KeyVal);
		
		Singleton<UnityHttpHelper>.InStance().PostLit(ps, 15000, delegate(JsonData resp_LogIn)
	    {
	        // The result code picks the next step. An outdated version shows a notice, a
	        // must-create reply opens the name input, success moves on to the data chain, and
	        // anything else goes to ShowNotice.
	        nResult = (int)resp_LogIn["result"];
			Debug.Log("登录结果：" + nResult);
			
			// 如果版本号不对
			if (nResult == (int)EErrorCode.EC_GAME_VERSION)
			{
				Base.GetInit().m_ConfirmWindow.SetActive(true);
				Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "您的版本太旧了，\n请下载新版本。", SendMessageOptions.DontRequireReceiver);

				SmallLoading.GetInit().Close();
			}
			// 如果要请求起用昵称
			else if(nResult == (int)Notice.ENotice_Login_MustCreateLady)
			{
				Base.GetInit().m_UserName.SetActive(true);

				// 关闭加载界面
				SmallLoading.GetInit().Close();
			}
			// 请求游戏的原始数据
			else if(nResult == (int)EErrorCode.EC_SUCCESS)
			{
				// The overlay stays open here and remains up through the whole data chain until
				// LogIn_Success.
				RequestBasicDataFromServer();
			}
			// 如果是其它的错误
			else
			{
				GameData.ShowNotice(nResult);
				SmallLoading.GetInit().Close();
			}
	    });
	}
	
	// 设置玩家的信息
	void SetPlayerInfo()
	{
		// Skipped in the editor. Elsewhere it calls SetPlayerInfo on the current Android activity
		// with the player name and device identifier.
		if (!Application.isEditor)
		{
			//Java中的类  com.unity3d.player.UnityPlayer
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				//实例化一个安卓Activity  
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					//调用java中无返回值函数，传p2参数  
					jo.Call ("SetPlayerInfo", new object[2]{Singleton<PlayerHelper>.InStance().mName, SystemInfo.deviceUniqueIdentifier});
				}
			}
		}
	}
	
	// 从服务器请求基础数据
	void RequestBasicDataFromServer()
	{
		// 清除旧的数据
		Singleton<DBHelper>.InStance().Close();
		// DBHelper is closed and restarted before any of the requests below are sent.
		Singleton<DBHelper>.InStance().Start();

		#region 请求美少女的基础数据
		Singleton<PlayerHelper>.InStance().OnAskLadiesInitializeInfo(delegate(JsonData resp_AinInfo)
		{	
			// 当前关卡创建
			GameData.m_nCurPoint = GameData.MissionID_To_MissionPointID(Singleton<PlayerHelper>.InStance().mPoint);
			
			// mPoint is turned into a mission point ID. nMap changes only when the map has that
			// point; otherwise it keeps its previous value.
			MissionPoint missionpoint = Singleton<MapHelper>.InStance().FindMapMissionPoint(GameData.m_nCurPoint);
			if(null != missionpoint)
			{
				Singleton<PlayerHelper>.InStance().nMap = missionpoint.nMap;
			}
			
			
			// 如果是360平台
			if (ServerInfo.GetInit().CurPlatform == E_Platform.Platform_360)
			{
				ShareManager.GetInit().OnAskBuyGem("1", 1, 1, 1, delegate(LitJson.JsonData sp){});
			}
			// 如果是UC平台
			else if (ServerInfo.GetInit().CurPlatform == E_Platform.Platform_UC)
			{
				// 设置玩家信息
				SetPlayerInfo();
				
				// 按服务器要求先走一次创建
				ShareManager.GetInit().OnAskBuyGem("1", 1, 1, 1, delegate(LitJson.JsonData sp){});
			}
			
			#region 请求成就数据
			Singleton<AchieveHelper>.InStance().OnAskAchieveInfo(delegate(LitJson.JsonData resp_Achieve)
			{
				Singleton<AttrireDepotHelper>.InStance().OnAskClothDepotInitialze(delegate(LitJson.JsonData resp_AttireDepot)
				{
					// 请求服饰主题成就
					Singleton<SuitHornorHelper>.InStance().OnAskInitSuithornor(delegate(LitJson.JsonData resp_SuitAchieve)
					{
						Singleton<EnlivenHelper>.InStance().OnAskEnlivenContent(delegate(JsonData resp_Active)
						{
							
							Singleton<MaterialDepotHelper>.InStance().OnAskMaterialDepotInfo(delegate(JsonData resp_MaterialDepot)
							{
								// 请求任务数据
								Singleton<PlayerMissionHelper>.InStance().OnAskLadiesMapMissionContent(delegate(LitJson.JsonData resp_Mission)
								{
									// 设置最好通关记录
									GameData.Dispose_MissionData();
									
									// 请求
									OnAsk_SevenDay_Prize(delegate(LitJson.JsonData resp_SevenDay)
									{
										// 月度奖励
										OnAskMonthPrize(delegate(LitJson.JsonData resp_MonthPrize)
										{
											Singleton<ShopHelper>.InStance().OnAskInitializeOfflineShop(delegate(LitJson.JsonData resp_AinShop)
											{
												#region 挑战服饰
												Singleton<ChallengeHelper>.InStance().OnAskLadiesChalleageAvt(delegate(JsonData resp_Attire)
											    {
													// 游戏公告
													OnAsk_GamePlacard(delegate(JsonData resp_Placard)
													{
														LogIn_Success();
													});
												});
												#endregion
											});
										});
									});
								});
								
							});
							
						});
						
						
					});
				});

			});
			#endregion
		});
		
		#endregion
	}

	// 请求7天奖励
	void OnAsk_SevenDay_Prize(Action<JsonData> cb)
	{
		// 请求7天奖励
		CSAskDailyAttendInfo ps = new CSAskDailyAttendInfo();
		ps.uid = Singleton<PlayerHelper>.InStance().mUID;
		
		Singleton<UnityHttpHelper>.InStance().PostLit(ps, 15000, delegate(JsonData resp)
        {
            int nResult = (int)resp["result"];
        	int nData = (int)resp["sign"];
            Debug.Log(string.Format("7天奖励 result {0} sign {1}", nResult, nData));
            if (nResult == (int)EErrorCode.EC_SUCCESS)
            {
            	List<DailyAttendPrize> ctxs = new List<DailyAttendPrize>();
	            // Each prizes entry becomes one DailyAttendPrize, kept in reply order.
	            for (int i = 0; i < resp["prizes"].Count; i++)
	            {
	            	DailyAttendPrize ctx = new DailyAttendPrize();
	                ctx.days 	= (int)resp["prizes"][i]["days"];
	                ctx.type 	= (int)resp["prizes"][i]["type"];
	                ctx.num 	= (int)resp["prizes"][i]["num"];
	                ctxs.Add(ctx);
	            }

	            GameData.m_SevenDayPrize = ctxs;

				// 如果数据错误
				if(nData > 6)
				{
					// The sign count is capped at 6, so a sign of 9 is stored as 6; smaller values
					// pass through unchanged.
					nData = 6;
				}
				
	            GameData.m_nSevenDaySign = nData;
            }
            else 
            {
                GameData.ShowNotice(nResult);
            }
			
			// 如果有动态事件
			if (null != cb)
			{
				// The callback runs after success or failure alike and gets the raw reply, so the
				// login chain goes on after a notice.
				cb(resp);
			}
        });
	}

	// 登录成功
	void LogIn_Success()
	{
		// This closes the network overlay left by the login events. The full overlay opened below
		// shuts itself after 1.3 seconds through its timer, just after EventFun runs at 1.25
		// seconds, so the window switch happens under the overlay.
		SmallLoading.GetInit().Close();

		CommonData.bLogIn = true;
		
		// 设置玩家的音乐
		Debug.Log("登录成功");
		
		// If the sound prefab does not load, no sound plays and the flow still continues.
		UnityEngine.Object res = Resources.Load("voice/prefab/game-start");
		if (null != res)
		{
			GameObject voice = (GameObject)GameObject.Instantiate(res);
			GameObject.Destroy(voice, 3.0f);
		}
		
		// 展示在线遮罩
		SmallLoading.GetInit().Open(1.3f, false, true);

		// 播放完毕监听
		Invoke("EventFun", 1.25f);
	}

	// 事件激活
	void EventFun()
	{
		GameObject ui = Base.GetInit().gameObject;
		Base.GetInit().m_StartWindow.SetActive(false);

		// 世界地图界面显示
		Base.GetInit().m_WorldMapWindow.SetActive(true);
		Base.GetInit().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		ui.SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);

		// 判断当前第一行是否打完了，如果没打完，还不能换服饰
		MissionStatus status = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(1);
		// The announcement window uses the same mission 1 check, so this flow never opens both the
		// cover and the announcement window.
		if (null == status)
		{
			Base.GetInit().m_Cover_ChangeAttire.SetActive(true);
			Base.GetInit().m_Cover_ChangeAttire.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// 请求月度抽奖信息奖励
	void OnAskMonthPrize(Action<JsonData> cb)
	{
		// 请求
		CSAskMonthlyContent ps = new CSAskMonthlyContent();
		ps.uid = Singleton<PlayerHelper>.InStance().mUID;
		
		Singleton<UnityHttpHelper>.InStance().PostLit(ps, 15000, delegate(JsonData resp)
        {
            int nResult = (int)resp["result"];
			Debug.Log("申请月奖励" + nResult);
			
            if (nResult == (int)EErrorCode.EC_SUCCESS)
            {
				int nCalendar = (int)resp["days"];
				int nFlag = (int)resp["flag"];
				
				List<LadiesMonthlyAttendCtx> ctxs = new List<LadiesMonthlyAttendCtx>();
	            for (int i = 0; i < resp["ctx"].Count; i++)
	            {
	            	LadiesMonthlyAttendCtx ctx = new LadiesMonthlyAttendCtx();
	                ctx.days 	= (int)resp["ctx"][i]["days"];
	                ctx.ptype 	= (int)resp["ctx"][i]["ptype"];
	                ctx.param 	= (int)resp["ctx"][i]["param"];
					ctx.param1 = (int)resp["ctx"][i]["param1"];
					ctx.recost = (int)resp["ctx"][i]["recost"];
	                ctxs.Add(ctx);
	            }

				List<int> flags = new List<int>();
				// Bits 1 to 31 of flag become a list of 0 and 1, and bit 0 is ignored. A flag of 6
				// (binary 110) gives 1, 1, 0, 0 and so on.
				for (int i = 1; i <= 31; i++)
				{
					// 1 << 31 is int.MinValue, which still tests the top bit.
					int multiple = 1 << i;
					if((nFlag & multiple) == 0)
					{
						flags.Add(0);
					}
					else
					{
						flags.Add(1);
					}
				}

				List<MonthPrizeWindow.MonthPrize> MonthPrizelist = new List<MonthPrizeWindow.MonthPrize>();
				for (int i = 0; i < ctxs.Count; i++)
				{
					MonthPrizeWindow.MonthPrize prize = new MonthPrizeWindow.MonthPrize();
					prize.ctx = ctxs[i];
					// Entry i takes its flag from bit i + 1, so the first ctx entry uses bit 1.
					// Every entry gets the same current day from days.
					prize.nFlag = flags[i];
					prize.nCurDay = nCalendar;
					MonthPrizelist.Add(prize);
				}
				
	            // 设置月度列表
	            GameData.m_MonthPrize = MonthPrizelist;
            }
            else 
            {
                GameData.ShowNotice(nResult);
            }
			
			// 如果有动态事件
			if (null != cb)
			{
				cb(resp);
			}
        });
	}
	
	// 请求游戏公告
	void OnAsk_GamePlacard(Action<JsonData> cb)
	{
		// 请求
        CSAskAnnouncement ps = new CSAskAnnouncement();

        // The announcement request is sent with no fields set.
        Singleton<UnityHttpHelper>.InStance().PostLit(ps, 15000, delegate(JsonData resp)
        {
            int nResult = (int)resp["result"];
			Debug.Log("申请游戏公告：" + nResult);
			
            if (nResult == (int)EErrorCode.EC_SUCCESS)
            {
            	List<LadiesAnnouncement> ctxs = new List<LadiesAnnouncement>();
	            for (int i = 0; i < resp["ctx"].Count; i++)
	            {
	            	LadiesAnnouncement ctx = new LadiesAnnouncement();
	                ctx.title 	= (string)resp["ctx"][i]["title"];
	                ctx.ctx 	= (string)resp["ctx"][i]["ctx"];
	                ctxs.Add(ctx);
	            }

				// 如果打完了第一行
				MissionStatus status = Singleton<PlayerMissionHelper>.InStance().FindMapMissionStatus(1);
				if (null != status)
				{
					Base.GetInit().m_GamePlacardWindow.SetActive(true);
					Base.GetInit().m_GamePlacardWindow.SendMessage("Reset", ctxs, SendMessageOptions.DontRequireReceiver);
				}
            }
            else 
            {
                GameData.ShowNotice(nResult);
            }
			
			
			// 如果有动态事件
			if (null != cb)
			{
				// As with the other requests, cb runs after success or failure, which lets the
				// chain reach LogIn_Success.
				cb(resp);
			}
        });
	}
}
