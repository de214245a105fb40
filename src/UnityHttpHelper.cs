using UnityEngine;
using System;
using LitJson;
using Simple2D;

/// <summary>
/// Singleton that wraps WebClient: it remaps action codes, builds the server packet and carries the
/// msgid and sig from each response into the next request.
/// </summary>
public class UnityHttpHelper : Singleton<UnityHttpHelper>
{
	WebClient mClient;
	string mHost=string.Empty;
	string mKey=string.Empty;
	string mSig=string.Empty;
	string mMsgid=string.Empty;
	
	public void Initialize(string host,string key){
		mHost = host;
		mKey = key;
		// WebClient sets its instance in Awake, so that object must already exist here or mClient
		// stays null.
		mClient = WebClient.GetInstance();
		mClient.DirectUrl(host);
		// ErrorCall adds the handler with +=, so each extra Initialize call adds RaiseRequestError
		// again and shows one more error window per failure.
		mClient.ErrorCall(new WebClient.WebClientErrorFunction(RaiseRequestError));
	}
	
	/// <summary>
	/// Shows the loading overlay while the request runs. The callback closes the overlay and
	/// removes the pending entry only when a response arrives; on timeout or network error only
	/// RaiseRequestError runs.
	/// </summary>
	public void Post(GameAssumpsit ctx, int timeout, Action<JsonData> cb){
		try{
			NetRequestManager.GetInit().AddAssumpsit(ctx,Time.time);
			// Must run before CreatePhpPacket, because "ope" and "cmd" are taken from the remapped
			// op. It changes ctx.op in place.
			ConvertOpToPhp(ctx);
			
			JsonData request = CreatePhpPacket(ctx);
			SmallLoading.GetInit().Open( 0f, false, false);
			mClient.Request(request, timeout, delegate(object token) {
				NetRequestManager.GetInit().DelAssumpsit(ctx);
				SmallLoading.GetInit().Close();
				JsonData backjd = ConvertJsonFromPhp( token as JsonData );
				cb.Invoke(backjd);
				
			});
		}
		catch(Exception e){
			CueWindow.GetInit().Open("网络异常,请重新操作!", true, OK_Event, Cancle_Event);
			Debug.Log(e.Message);
		}
		
	}
	
	/// <summary>
	/// Same as Post but without the loading overlay or the exception window. Network errors still
	/// reach RaiseRequestError through WebClient.
	/// </summary>
	public void PostLit(GameAssumpsit ctx, int timeout, Action<JsonData> cb){
		try{
			NetRequestManager.GetInit().AddAssumpsit(ctx,Time.time);
			ConvertOpToPhp(ctx);
			
			JsonData request = CreatePhpPacket(ctx);
			mClient.Request(request, timeout, delegate(object token) {
				NetRequestManager.GetInit().DelAssumpsit(ctx);
				JsonData backjd = ConvertJsonFromPhp( token as JsonData );
				cb.Invoke(backjd);
				
			});
		}
		catch(Exception e){
			Debug.Log(e.Message);
		}
		
	}
	
	/// <summary>
	/// Copies the top-level "err" into result.result, so callers read the status from the object
	/// they receive. A missing "sig" keeps the previous signature.
	/// </summary>
	JsonData ConvertJsonFromPhp(JsonData ctx){
		ctx["result"]["result"] = (int)ctx["err"];
		mMsgid = ctx["msgid"].ToString();
		if(ctx.Keys.Contains("sig")){
			mSig = ctx["sig"].ToString();
		}
		return ctx["result"];
	}
	
	JsonData CreatePhpPacket(GameAssumpsit ctx){
		JsonData request = new JsonData();
		request["oid"] =  PlayerHelper.InStance().mUID;
		request["sig"] =  mSig;
		request["msgid"] = mMsgid;
		// Integer division gives the group code, e.g. op 6903 gives ope 6900 and cmd 6903.
		request["ope"] =  (int)(ctx.op/100)*100;
		request["cmd"] =  (int)ctx.op;
		string strJson=JsonMapper.ToJson(ctx);
		// Round-trips ctx through a JSON string to store it as a JsonData tree, so "paras" also
		// holds the already remapped op.
		request["paras"] =JsonMapper.ToObject(strJson);
		
		return request;
	}
	
	
	void ConvertOpToPhp(GameAssumpsit ctx){
		// Maps client action codes to server codes. Cases with only break, and unknown codes after
		// the log, are sent unchanged.
		switch(ctx.op){
			case 1888:
				ctx.op = 6001;
				break;
			case 2000:
				ctx.op = 6002;
				break;
			case 2002:
				ctx.op = 6003;
				break;
			case 2004:
				ctx.op = 6004;
				break;
			
			case 2100:
				ctx.op = 6902;
				break;
			case 2102:
				ctx.op = 6903;
				break;
			
			case 2400:
				ctx.op = 8603;
				break;
			case 2402:
				ctx.op = 8604;
				break;
				
			case 2200:
				ctx.op = 6801;
				break;
			case 2300:
				ctx.op = 6802;
				break;
			case 2302:
				ctx.op = 6803;
				break;
			case 2502:
				ctx.op = 6402;
				break;
			case 2500:
				ctx.op = 6403;
				break;
			case 2504:
				ctx.op = 6401;
				break;
			case 2506:
				ctx.op = 6410;
				break;
				
			case 2601:
				ctx.op = 6501;
				break;
			case 2600:
				ctx.op = 6502;
				break;
			case 2603:
				ctx.op = 6507;
				break;
			case 2605:
				ctx.op = 6508;
				break;
			case 2607:
				ctx.op = 6509;
				break;
			case 2609:
				ctx.op = 6510;
				break;
			case 2611:
				ctx.op = 6511;
				break;
			case 2613:
				ctx.op = 6504;
				break;
			case 2615:
				ctx.op = 6503;
				break;
			case 2617:
				ctx.op = 6505;
				break;
			case 2619:
				ctx.op = 6506;
				break;
				
			case 2702:
				break;
			case 2704:
				break;
			case 2700:
				break;
			case 2706:
				break;
			case 2708:
				break;
			case 2710:
				break;
			case 2712:
				break;
			
			case 2800:
				ctx.op = 6907;
				break;
			case 2802:
				ctx.op = 6908;
				break;
			
			case 2900:
				ctx.op = 7201;
				break;
			case 2902:
				ctx.op = 7202;
				break;
			case 2904:
				ctx.op = 7203;
				break;
			
			case 3000:
				break;
			case 3002:
				break;
			case 3004:
				break;
			
			case 3100:
				break;
			case 3102:
				break;
			case 3104:
				break;
			
			case 3200:
				ctx.op = 8001;
				break;
			case 3202:
				ctx.op = 8002;
				break;
				
			case 3300:
				ctx.op = 6301;
				break;
			case 3304:
				ctx.op = 6302;
				break;
			case 3306:
				ctx.op = 6303;
				break;
			case 3308:
				ctx.op = 6304;
				break;
			case 3310:
				ctx.op = 6305;
				break;
			case 3312:
				ctx.op = 6306;
				break;
			case 3314:
				ctx.op = 6307;
				break;
			case 3316:
				ctx.op = 6308;
				break;
				
			case 3400:
				ctx.op = 6901;
				break;
			case 3500:
				ctx.op = 6904;
				break;
			case 3502:
				ctx.op = 6905;
				break;
			case 3504:
				ctx.op = 6906;
				break;
			case 3600:
				break;
				
			case 3700:
				ctx.op = 6909;
				break;
			case 3702:
				ctx.op = 6910;
				break;
			case 3800:
				ctx.op = 6703;
				break;
			case 3802:
				ctx.op = 6704;
				break;
			case 3804:
				ctx.op = 6701;
				break;
			case 3806:
				ctx.op = 6702;
				break;
				
			case 3900:
				ctx.op = 6203;
				break;
			case 3904:
				ctx.op = 6204;
				break;
			case 3902:
				ctx.op = 6205;
				break;
			case 4000:
				ctx.op = 6202;
				break;
				
			case 4100:
				ctx.op = 7101;
				break;
			case 4102:
				ctx.op = 7102;
				break;
			case 4104:
				ctx.op = 7103;
				break;
			case 4106:
				ctx.op = 7104;
				break;
				
			case 4204:
				ctx.op = 6405;
				break;
			case 4206:
				ctx.op = 6406;
				break;
			case 4200:
				ctx.op = 6407;
				break;
			case 4202:
				ctx.op = 6408;
				break;
				
			case 4300:
				ctx.op = 6601;
				break;
			case 4302:
				ctx.op = 6602;
				break;
				
			case 4400:
				ctx.op = 6201;
				break;
				
			case 4500:
				ctx.op = 6404;
				break;
			case 4502:
				ctx.op = 6409;
				break;
				
			case 4600:
				ctx.op = 6101;
				break;
				
			case 4700:
				ctx.op = 6005;
				break;
				
			case 4800:
				ctx.op = 8601;
				break;
			case 4802:
				ctx.op = 8602;
				break;
				
			case 4900:
				ctx.op = 8605;
				break;
			case 4902:
				ctx.op = 8606;
				break;
				
			case 5000:
				ctx.op = 7001;
				break;
			case 5004:
				ctx.op = 7003;
				break;

			case 5100:
				ctx.op = 8801;
				break;
			case 5102:
				ctx.op = 8802;
				break;
			case 5104:
				ctx.op = 8803;
				break;
				
			case 5200:
				ctx.op = 6911;
				break;
			case 2508:
				ctx.op = 6411;
				break;
			case 5202:
				ctx.op = 8607;
				break;
			case 8888:
				ctx.op = 8804;
				break;
			case 2006:
				ctx.op = 6006;
				break;
			default:
				Debug.Log("未定义协议");
				break;
		}
	}
	
	public void RaiseRequestError(string error)
	{
		Debug.Log(error);
		CueWindow.GetInit().Open("网络异常,请重新操作!", true, OK_Event, Cancle_Event);
	}
	
	/// <summary>
	/// Unless CommonData.bIsUpdate is set, confirming the error returns to the login scene.
	/// </summary>
	void OK_Event(){
		SmallLoading.GetInit().Close();
		if(!CommonData.bIsUpdate){
			Application.LoadLevel((int)SceneSerialize.LOGIN);
		}
	}
	/// <summary>
	/// Unless CommonData.bIsUpdate is set, cancelling quits the application.
	/// </summary>
	void Cancle_Event(){
		SmallLoading.GetInit().Close();
		if(!CommonData.bIsUpdate){
			Application.Quit();
		}
	}

}
