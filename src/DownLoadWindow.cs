/*
 * Runs the startup resource version check and patch download. Start sets up the HTTP helper and
 * posts the app version with the locally saved resource version. The reply stores url, size and
 * checksum on ServerInfo and then either starts a patch, blocks an outdated app, or loads the
 * LOADING scene. UpdateComplete saves the new resource version and asks again, so the loop
 * continues until the server reports nothing to update. A random loading tip changes every
 * fChangeTime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class DownLoadWindow : MonoBehaviour 
{
	public UISprite ProgressSpr;
	public UILabel updateLab;
	public UILabel jinduLab;
	public UILabel tipsLab;
	private float curTime;
	private List<string> TipList = new List<string>();

	private bool isloadLevel = true;
	private float fChangeTime = 5;
	
	private static DownLoadWindow pInit = null;
	private Dispatcher m_curDisp;
	
	void Awake()
	{
        // Keeps the screen awake during a long download.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		pInit = this;
		InitTips();
	}
	
	//自动启动下载服务器版本校验
	void Start()
	{
		Singleton<UnityHttpHelper>.InStance().Initialize(ServerInfo.GetInit().m_strServer, ServerInfo.GetInit().m_strKeys);
		AskResInfo();
	}

    void OnEnable()
    {
		// OnEnable also serves as the tip refresh, which Update calls again whenever the 5 s timer
		// runs out.
		curTime = fChangeTime;
		// The upper bound is exclusive, so any of the 15 tips can be picked.
		int index = UnityEngine.Random.Range(0, TipList.Count);
		tipsLab.text = TipList[index];
    }
	
	void Update()
	{
		curTime -= Time.deltaTime;
		if (curTime <= 0)
		{
			OnEnable();
		}
	}

    void InitTips()
    {
		TipList.Add("服装制作要比直接购买便宜哦，可以省不少银子。");
		TipList.Add("衣衣可以去店铺寄售，卖给小伙伴们哦~");
		TipList.Add("米娜桑可以去别人的店铺里买衣服，超省钱！");
		TipList.Add("每件售出的衣服，都会被扣除30%的税金，掌柜们要注意啊！");
		TipList.Add("很多衣服都有销售奖励的哦~");
		TipList.Add("30天累计登录中的服装是可以补签的。");
		TipList.Add("心跳1V1既拼审美，还拼手速> <");
		TipList.Add("在店铺里挑战其他玩家只有前五次会有奖励哦！");
		TipList.Add("消息中心最多只能保留20条消息(⊙o⊙)");
		TipList.Add("亲们可以在“奖励预览”中查看不同得分段的奖品哦~");
		TipList.Add("衣橱里可以显示全部服装，也可以查看“已获得”服装和“未获得”服装哦~");
		TipList.Add("去店铺售卖有“销售奖励”标识的服装，可以增加体力上限哦~");
		TipList.Add("布偶等个别特殊类饰品可以在做任务时加固定分哦~");
		TipList.Add("去别人的店铺挑战获胜，可以获得星星哦~！");
		TipList.Add("高星级的服装最好不要卖给店铺中行走的顾客NPC，不然你会亏的呦~");
    }

	//询问版本
	public void AskResInfo()
	{
		//询问版本信息
		CSAskGameVersion agv = new CSAskGameVersion();
		agv.version = ServerInfo.GetInit().m_strVersion;
		
		// PlayerPrefs.GetInt returns 0 when no resource version has been saved yet.
		agv.resource = PlayerPrefs.GetInt(ServerInfo.GetInit().m_KeyVal);
		
		Singleton<UnityHttpHelper>.InStance().PostLit(agv, 15000,(JsonData resp) =>
		{
			int result = (int)resp["result"];
		
		    ServerInfo.GetInit().m_ResServer = (string)resp["url"];
            ServerInfo.GetInit().m_ResSize = (int)resp["size"];
            ServerInfo.GetInit().m_ResMd5 = (string)resp["sum"];
		
		    if (result == (int)EErrorCode.EC_GAMEVER_UPDATERES)
		    {
				// The patch uses the url and checksum just stored from this reply.
				StartCoroutine(StartUpdate(agv.resource,
		                                                ServerInfo.GetInit().m_ResServer,
		                                                ServerInfo.GetInit().m_ResMd5));
		    }
		    else if (result == (int)EErrorCode.EC_GAME_VERSION)
		    {
				// Both buttons quit, because an outdated app cannot continue.
				CueWindow.GetInit().Open("您的版本太旧了，请重新下载新版本!",true,Cancle_Event,Cancle_Event);
		    }
			else
			{
				CommonData.bIsUpdate = true;
				Application.LoadLevel((int)SceneSerialize.LOADING);
			}
		});
		
	}
	
	public static DownLoadWindow GetInit()
	{
		return pInit;
	}
	
	public void SetInfo(string str,int _val = 100)
	{
		// Example: _val 45 gives pro 0.45, a bar 351 wide and the text str + "45%". At 100 the bar
		// is 780 wide and no percentage is appended.
		float pro = _val / 100.0f;
		ProgressSpr.width = (int)(780 * pro);
		if (_val != 100)
		{
			str = str + (int)(pro * 100) + "%";
		}
		updateLab.text = str;
	}
	
	// 进度条XD
	public void SetJinDu(string str)
	{
		jinduLab.text = str;
	}
	
	public void SetErrorInfo(Foundation.EErrorCode code)
	{
		// Retrying reloads the LOGIN scene, which starts this flow again.
		CueWindow.GetInit().Open("错误代码：" + (int)code + ",是否重试?",true,OK_Event,Cancle_Event);
	}
	
	//重新加载
	void OK_Event()
	{
		Application.LoadLevel((int)SceneSerialize.LOGIN);
	}
	
	//退出游戏
	void Cancle_Event()
	{
		Application.Quit();
	}
	
	public void UpdateComplete()
	{
		if (m_curDisp != null)
		{
			string strVesion = m_curDisp.mPatchFileFormat.version;
			// The patch version string must be numeric for int.Parse. Saving it makes the next
			// version request report the new resource version.
			PlayerPrefs.SetInt(ServerInfo.GetInit().m_KeyVal, int.Parse(strVesion));
			
			PlayerPrefs.Save();
		}
		
		AskResInfo();
	}
	
	public IEnumerator StartUpdate(int Version, string strServer, string strMD5)
	{
		// 创建检测和升级所需要的主调度对象
		m_curDisp = UpdateManager.CreateUpdateDispatcher();

       // Waits for the dispatcher's whole update before destroying it.
       yield return StartCoroutine(m_curDisp.StartUpdate(Version.ToString(),
                                                          strServer,
                                                          strMD5,
                                                          new PatchFileDownloader(),
                                                          new MD5MemoryComparator(),
                                                          new PatchFileParser(),
                                                          new PatchFileExecutor(),
                                                          new UpdateMonitor()));

		UpdateManager.DestoryUpdateDispatcher();
		
		yield return null;
	}

}
