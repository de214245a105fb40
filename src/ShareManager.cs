/*
 * Handles platform sharing, login and payment through StatAgent, and reports completed payments to
 * the game server. GetInit creates the component on a new GameObject the first time it is asked
 * for. Each StatAgent call carries this object's name, and the on-prefixed handlers, which this
 * class never calls itself, each take one string. For payment, Pay_360 stores the amount, goods id
 * and count and sets isPay. If the player is not logged in, it starts a login instead. A later
 * login success reaches LockAccountInfo, which calls Pay_360 again, and the payment then runs with
 * the stored values.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class ShareManager : MonoBehaviour
{
	private static ShareManager pInit = null;	
	private bool isLogin=false;
	private bool isPay=false;
	private int  amountMoney;
	private int  goodsCount;
	private int  goodsID;

	private ShareDelegate shareDelegateFun;

	private static System.Action<JsonData> mc;

	/// <summary>
	/// Creates the object only when none exists; later calls return the same instance.
	/// </summary>
	public static ShareManager GetInit()
    {
		if( pInit == null )
		{
			GameObject	pShareManager = new GameObject("ShareManager");	
			pInit = pShareManager.AddComponent<ShareManager>();
		}
		return pInit;
	}

	public void Share(string title, string content, ShareDelegate delegateFun = null, string strUrl = "http://www.share.example")
    {
        // Off Android the call does nothing and the callback is never stored or run.
        if (Application.platform != RuntimePlatform.Android) return;
        shareDelegateFun = delegateFun;
        StartCoroutine(ScreenShot(title, content, strUrl));
    }

    void onShareSuccess(string strMsg)
    {
        if (null != shareDelegateFun) shareDelegateFun();
        DebugLogManager.Log("分享成功_" + strMsg);
    }

    void onShareFailed(string strMsg)
    {
        DebugLogManager.Log("分享失败_" + strMsg);
    }

    void onShareCancel(string strMsg)
    {
        DebugLogManager.Log("取消分享_" + strMsg);
    }

    /// <summary>
    /// The old file is deleted first so the Exists loop waits for the new capture, not a leftover
    /// from an earlier share; the loop polls every 0.05 seconds with no time limit.
    /// </summary>
    System.Collections.IEnumerator ScreenShot(string title, string content, string strUrl)
    {
        string picName = "ScreenShot.png";
        string picPath = Application.persistentDataPath + "/" + picName;
        System.IO.File.Delete(picPath);
        yield return new WaitForSeconds(0.1f);
		DebugLogManager.Log("开始截图。。。。。。。。。。。。。。。。。。。。。。。。。。。。");
        Application.CaptureScreenshot(picName);
        while (!System.IO.File.Exists(picPath))
        {
            yield return new WaitForSeconds(0.05f);
        }
		DebugLogManager.Log("截图完成，开始执行分享。。。。。。。。。。。。。。。。。。。。。。。。。");
        StatAgent.OpenShare(title, content, strUrl, picPath, gameObject.name);
    }
		/// <summary>
		/// 360充值
		/// </summary>
		/// <param name="_amountMoney">Amount money.</param>
		/// <param name="_goodsid">Goodsid.</param>
		/// <param name="_goodCount">Good count.</param>
	public void Pay_360(int _amountMoney,int _goodsid,int _goodCount=1) {		
        if (Application.platform != RuntimePlatform.Android) return;
		amountMoney=_amountMoney;
		goodsCount=_goodCount;
		goodsID=_goodsid;
		isPay=true;
		// Not logged in: on iPlatform 1 it logs in first and relies on LockAccountInfo to call
		// Pay_360 again; otherwise it only shows a notice.
		if(!isLogin)
		{
			if(CommonData.iPlatform==1)
			 {
		     	StatAgent.Login_360(this.gameObject.name);
			 }else{
				CueWindow.GetInit().Open("请登录再操作！");
			 }
		}
		else
		{
			if (CommonData.iPlatform==1) 
			{
				// Only these two platforms receive the goods id and count; the others get the
				// amount and object name alone.
				if(ServerInfo.GetInit().CurPlatform==E_Platform.Platform_360 || ServerInfo.GetInit().CurPlatform==E_Platform.Platform_UC)
				{
					StatAgent.Pay_360(amountMoney,goodsID,goodsCount,this.gameObject.name);
				}
				else
				{
					StatAgent.Pay_360(amountMoney,this.gameObject.name);
				}
			} else {
				CueWindow.GetInit().Open("请登录再操作！");
			}
		}
	}


	/// <summary>
	/// 360登录
	/// </summary>
	public void Login360() {
		if(!isLogin)
		{
			if(CommonData.iPlatform==1)
			{	
				StatAgent.Login_360(this.gameObject.name); 
				// Clearing isPay sends the next login success to the login branch of
				// LockAccountInfo instead of resuming a payment.
				isPay=false;
			}else{
				CueWindow.GetInit().Open("请登录再操作！");
			}
		}
	}
	/// <summary>
	/// UC获取用户id值
	/// </summary>
	/// <param name="strsid">Strsid.</param>
	/// <param name="cc">Cc.</param>
	void GetUserID(string strsid, System.Action<string> cc)
	{
		StartCoroutine(IRequest(strsid, cc));
	}
	/// <summary>
	/// The request.
	/// </summary>
	/// <returns>The request.</returns>
	/// <param name="post">Post.</param>
	/// <param name="cc">Cc.</param>
	IEnumerator IRequest(string post,System.Action<string> cc)
	{
		//UC测试
		string url = "http://login2.example/uc-sdkserver-demo-php/VerifySessionClient.php";
		//提交sid值
		//将变表转换为某种特定的编码格式的字符串，写为流oStream
		byte[] data = System.Text.Encoding.UTF8.GetBytes(post);
		//定义一个网络请求对像www,请求的url地址是www,Form是发出请求时要提交的表单数据
		WWW www = new WWW(url, data);
		//反回一个IEnumerator接口成员指向当前枚举 yield return 将一个返回值提供给枚举器对象
		yield return www;
		// On a network error cc is never called, so the login does not complete.
		if (www.error != null)
		{
			Debug.Log(www.error);
			yield break;
		}
		//调用系统委托cc,返回json Object对象,用来读出UID的值
		cc(www.text);
	}

	/// <summary>
	/// 登录成功
	/// </summary>
	void LockAccountInfo(string userID)
	{			   
		isLogin = true;

		Debug.Log("登陆成功_____________________________________________________________________"+userID);
		// With isPay set, the login resumes the stored payment and skips storing mUID and the
		// LogIn message to the start window.
		if(isPay)
		{
			Pay_360( amountMoney, goodsID,  goodsCount);
		}else{
			Singleton<PlayerHelper>.InStance().mUID = userID;
			Base.GetInit().m_StartWindow.SendMessage("LogIn", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 360登录成功
	/// </summary>
	/// <param name="strUserID">String user identifier.</param>
	void onLoginSuccess(string strUserID)
	{	string userID;
		// On the UC platform the incoming string is posted for checking, and the account id read
		// from data.accountId becomes the user id. On other platforms the string is used as is,
		// and KTAccountManager is called after LockAccountInfo.
		if(ServerInfo.GetInit().CurPlatform==E_Platform.Platform_UC)
		{	
			this.GetUserID(strUserID, (string str) => {
				JsonData jd = JsonMapper.ToObject(str);	
				userID=jd["data"]["accountId"].ToString();
				LockAccountInfo( userID);
			});
		}else{
			userID=strUserID;
		    LockAccountInfo( userID);		    
			KTAccountManager.loginWithGameUser(strUserID, this, KTAccountManagerAndroid.onAccountManager);
		}

	}
	/// <summary>
	/// 360用户登录失败
	/// </summary>
	/// <param name="strMsg">String message.</param>
	void onLoginFailed(string strMsg)
	{
		DebugLogManager.Log("360登录失败_" + strMsg);
	}
	/// <summary>
	/// 360用户取消登录
	/// </summary>
	/// <param name="strMsg">String message.</param>
	void onLoginCancel(string strMsg)
	{
		DebugLogManager.Log("360取消登录_" + strMsg);
	}
	/// <summary>
	/// 360支付成功
	/// </summary>
	/// <param name="strMsg">String message.</param>
	void onBuySuccess(string strMsg)
	{
		// The message string serves as the order id and is sent with the stored amount, goods id
		// and count; the callback is empty.
		OnAskBuyGem(strMsg, amountMoney, goodsID,goodsCount,(JsonData resp) =>
        {

         });
		DebugLogManager.Log("360支付成功_" + strMsg);

	}
	/// <summary>
	/// 360支付失败
	/// </summary>
	/// <param name="strMsg">String message.</param>
	void onBuyFailure(string strMsg)
	{
		// Clearing isLogin means the next Pay_360 goes through login again.
		isLogin=false;
		DebugLogManager.Log("360支付失败_" + strMsg);
	}
	/// <summary>
	/// 360用户取消支付
	/// </summary>
	/// <param name="strMsg">String message.</param>
	void onBuyPayCancel(string strMsg)
	{
		DebugLogManager.Log("360用户取消支付_" + strMsg);
	}
	/// <summary>
	/// 360账户切换成功
	/// </summary>
	/// <param name="strMsg">String message.</param>
	void onChangleAccountSuccess(string strMsg)
	{
		Application.LoadLevel((int)SceneSerialize.LOADING);
	}

    public void OnAskBuyGem(string strOrderID,int _amountMoney, int _goodsid, int _goodCount,System.Action<JsonData> cb)
    {
        //非360渠道发送SERVER
		CSAskPayRMB Msg = new CSAskPayRMB();
		// On the 360 platform the order id, amount, goods id and count stay at their default
		// values.
		if(ServerInfo.GetInit().CurPlatform!=E_Platform.Platform_360)
		{
			Msg.strOrdreID = strOrderID;
			Msg.rmb = _amountMoney;
			Msg.goodsid = _goodsid;
			Msg.num=_goodCount;
		}		
        Singleton<UnityHttpHelper>.InStance().PostLit(Msg, 15000, (JsonData resp) =>
        {
            int result = (int)resp["result"];
            // 已经付款
            if (result == (int)EErrorCode.EC_SUCCESS)
            {	
				StatAgent.onEvent("1",_goodsid.ToString(),amountMoney);
                // Contains guards each flag, so a repeat purchase does not add 8000 or 8028 twice.
                if (_goodsid == (int)EActivityPayID.EACTIVITY_LADIEWEAL_PAYGIFT && !Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Contains(8000))
                {
                    Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Add(8000);
                    if (PayGemWindow.GetInit() != null)
                    {
                        PayGemWindow.GetInit().UpdateInfo();
                    }
                }


                if (_goodsid == (int)EActivityPayID.EACTIVITY_LADIEWEAL_PAYGIFT2 && !Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Contains(8028))
                {
                    Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Add(8028);
                }
                // The gem balance is set to the server's total, so gem-type prizes below are only
                // shown, not added again.
                int gemnum = (int)resp["gem"];
                Singleton<PlayerHelper>.InStance().SetGem(gemnum);
                for (int i = 0; i < resp["prizes"].Count; i++)
                {
                    ItemDesc itemdesc = new ItemDesc();
                    itemdesc.type = (int)resp["prizes"][i]["type"];
                    itemdesc.param = (int)resp["prizes"][i]["param"];
                    if (itemdesc.type != (int)EGameItemType.EITEM_TYPE_GEM)
                    {
                        Singleton<PlayerHelper>.InStance().AddItem(itemdesc);
                    }
                    GameData.ShowItemGet(itemdesc);
                }
            }
            // The callback runs whatever the result, failures included.
            if (cb != null)
            {
                cb(resp);
            }
        }
       );
    }
}
