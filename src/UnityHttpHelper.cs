/*
 * Turns game requests into the server's JSON envelope and sends them through the shared WebClient.
 * Initialize must run after a WebClient has awoken, because it takes that instance, points it at
 * the host and registers RaiseRequestError for failures. Post and PostLit record the request with
 * NetRequestManager, rewrite its op code in place, build the envelope and send it. The response
 * callback then removes the record, unwraps the result and hands it to the caller. The sig and
 * msgid from each response are kept and echoed in every later request. Post also shows a loading
 * indicator and an exception dialog, while PostLit does neither.
 */
using UnityEngine;
using System;
using LitJson;
using Simple2D;

public class UnityHttpHelper : Singleton<UnityHttpHelper>
{
	WebClient mClient;
	string mHost=string.Empty;
	string mKey=string.Empty;
	/// <summary>
	/// Empty until a response supplies a sig, and a response without one leaves the previous value
	/// in place.
	/// </summary>
	string mSig=string.Empty;
	/// <summary>
	/// Replaced by the msgid of every response and sent with the next request.
	/// </summary>
	string mMsgid=string.Empty;
	
	public void Initialize(string host,string key){
		mHost = host;
		mKey = key;
		mClient = WebClient.GetInstance();
		mClient.DirectUrl(host);
		mClient.ErrorCall(new WebClient.WebClientErrorFunction(RaiseRequestError));
	}
	
	public void Post(GameAssumpsit ctx, int timeout, Action<JsonData> cb){
		// The catch covers only the synchronous setup, because the response callback runs later
		// from the WebClient coroutine, outside this try.
		try{
			NetRequestManager.GetInit().AddAssumpsit(ctx,Time.time);
			ConvertOpToPhp(ctx);
			
			JsonData request = CreatePhpPacket(ctx);
			// The response callback closes this on success. On a timeout or transport error the
			// callback never runs, so OK_Event or Cancle_Event closes it instead.
			SmallLoading.GetInit().Open( 0f, false, false);
			mClient.Request(request, timeout, delegate(object token) {
				// Removes the record added above, but a failed request never reaches this line, so
				// its record stays in NetRequestManager.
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
	/// Follows the same flow as Post without the loading indicator or the exception dialog, so
	/// setup failures only reach the log. Transport errors still raise the dialog through
	/// RaiseRequestError.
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
	/// Expects the response to carry err, msgid and a result object. The numeric err is copied into
	/// result under the key "result", so callers see the status inside the object they receive.
	/// Only that inner object is returned.
	/// </summary>
	JsonData ConvertJsonFromPhp(JsonData ctx){
		ctx["result"]["result"] = (int)ctx["err"];
		mMsgid = ctx["msgid"].ToString();
		if(ctx.Keys.Contains("sig")){
			mSig = ctx["sig"].ToString();
		}
		return ctx["result"];
	}
	
	/// <summary>
	/// Builds the envelope from the player's UID, the saved sig and msgid, and the already-remapped
	/// op. Integer division makes ope the hundreds block of op, for example 6403 / 100 * 100 =
	/// 6400, while cmd carries the full 6403.
	/// </summary>
	JsonData CreatePhpPacket(GameAssumpsit ctx){
		JsonData request = new JsonData();
		request["oid"] =  PlayerHelper.InStance().mUID;
		request["sig"] =  mSig;
		request["msgid"] = mMsgid;
		request["ope"] =  ctx.op/100*100;
		request["cmd"] =  ctx.op;
		// Serializing the request object and reparsing it turns its members, including the
		// remapped op, into a JsonData tree for paras.
		string strJson=JsonMapper.ToJson(ctx);
		request["paras"] =JsonMapper.ToObject(strJson);
		
		return request;
	}
	
	
	/// <summary>
	/// Rewrites ctx.op in place from the client OpCode to the server's command number, so it must
	/// run before CreatePhpPacket, and the caller's object keeps the new value. Cases with only a
	/// break, and any op not listed, leave op unchanged, and the unlisted ones also log a message.
	/// </summary>
	void ConvertOpToPhp(GameAssumpsit ctx){
		switch(ctx.op){
			// The login requests map into the 6000 block, so their ope is 6000.
			case (int)OpCode.OP_LOGIN_ASKGAMEVERSION:
				ctx.op = 6001;
				break;
			case (int)OpCode.OP_LOGIN_ASK:
				ctx.op = 6002;
				break;
			case (int)OpCode.OP_LOGIN_ASKCREATELADY:
				ctx.op = 6003;
				break;
			case (int)OpCode.OP_LOGIN_ASKLADIESINFO:
				ctx.op = 6004;
				break;
			
			case (int)OpCode.OP_DAILYATTEND_ASKINFO:
				ctx.op = 6902;
				break;
			case (int)OpCode.OP_DAILYATTEND_ASKSIGN:
				ctx.op = 6903;
				break;
			
			case (int)OpCode.OP_INVITECODE_ASK:
				ctx.op = 8603;
				break;
			case (int)OpCode.OP_INVITECODE_ASKUSE:
				ctx.op = 8604;
				break;
				
			case (int)OpCode.OP_TIDINGCENTER_ASK:
				ctx.op = 6801;
				break;
			case (int)OpCode.OP_PRIZECENTER_ASK:
				ctx.op = 6802;
				break;
			case (int)OpCode.OP_PRIZECENTER_ASKGET:
				ctx.op = 6803;
				break;
			// The mission codes share the 6400 block with the shop-mission, lotto and outpost
			// codes further down, so all of them send ope 6400.
			case (int)OpCode.OP_MISSION_COMMIT:
				ctx.op = 6402;
				break;
			case (int)OpCode.OP_MISSION_ASKRANKING:
				ctx.op = 6403;
				break;
			case (int)OpCode.OP_MISSION_ASKINITIALIZE:
				ctx.op = 6401;
				break;
			case (int)OpCode.OP_MISSION_ASKBUYTIP:
				ctx.op = 6410;
				break;
				
			case (int)OpCode.OP_ONLIENSHOP_ASKRANDOM:
				ctx.op = 6501;
				break;
			case (int)OpCode.OP_ONLINESHOP_ASKOTHERLADYINFO:
				ctx.op = 6502;
				break;
			case (int)OpCode.OP_ONLINESHOP_MODIFY_ASKFLOOR:
				ctx.op = 6507;
				break;
			case (int)OpCode.OP_ONLINESHOP_MODIFY_ASKCARPET:
				ctx.op = 6508;
				break;
			case (int)OpCode.OP_ONLINESHOP_ASK_ONITEM:
				ctx.op = 6509;
				break;
			case (int)OpCode.OP_ONLINESHOP_ASK_OFFITEM:
				ctx.op = 6510;
				break;
			case (int)OpCode.OP_ONLINESHOP_ASK_BUYITEM:
				ctx.op = 6511;
				break;
			case (int)OpCode.OP_ONLINESHOP_ASK_WHOISINFO:
				ctx.op = 6504;
				break;
			case (int)OpCode.OP_OFFLINESHOP_ASK_WHOISINFO:
				ctx.op = 6503;
				break;
			case (int)OpCode.OP_OFFLINESHOP_ASK_SALEITEM:
				ctx.op = 6505;
				break;
			case (int)OpCode.OP_OFFLINESHOP_ASK_PRIZE:
				ctx.op = 6506;
				break;
				
			case (int)OpCode.OP_BEAUTYTEST_ASK_ALADY:
				break;
			case (int)OpCode.OP_BEAUTYTEST_ASK_EVA:
				break;
			case (int)OpCode.OP_BEAUTYTEST_ASK_JOIN:
				break;
			case (int)OpCode.OP_BEAUTYTEST_ASK_LASTRANKING:
				break;
			case (int)OpCode.OP_BEAUTYTEST_ASK_TODAYRANKING:
				break;
			case (int)OpCode.OP_BEAUTYTEST_ASK_RATERPRIZE:
				break;
			case (int)OpCode.OP_BEAUTYTEST_ASK_THEME:
				break;
			
			case (int)OpCode.OP_DAILYEXCHANGE_ASK_THEME:
				ctx.op = 6907;
				break;
			case (int)OpCode.OP_DAILYEXCHANGE_ASK_CHANGE:
				ctx.op = 6908;
				break;
			
			case (int)OpCode.OP_CHALLENGE_ASK_AVTINFO:
				ctx.op = 7201;
				break;
			case (int)OpCode.OP_CHALLENGE_ASK_COMMITAVT:
				ctx.op = 7202;
				break;
			case (int)OpCode.OP_CHALLENGE_ASK_SB:
				ctx.op = 7203;
				break;
			
			case (int)OpCode.OP_COMPETITION_ASK_THEME:
				break;
			case (int)OpCode.OP_COMPETITION_ASK_COMMITSCORE:
				break;
			case (int)OpCode.OP_COMPETITION_ASK_RANKING:
				break;
			
			case (int)OpCode.OP_FLASHING_ASK_JOIN:
				break;
			case (int)OpCode.OP_FLASHING_ASK_RANKING:
				break;
			case (int)OpCode.OP_FLASHING_ASK_LASTRANKING:
				break;
			
			case (int)OpCode.OP_STORE_ASK_CONTENT:
				ctx.op = 8001;
				break;
			case (int)OpCode.OP_STORE_ASK_BUYGOODS:
				ctx.op = 8002;
				break;
				
			case (int)OpCode.OP_HEARTARENA_ASK_JOINMATCH:
				ctx.op = 6301;
				break;
			case (int)OpCode.OP_HEARTARENA_ASK_NEWPRIZE:
				ctx.op = 6302;
				break;
			case (int)OpCode.OP_HEARTARENA_ASK_SEARCHMATCH:
				ctx.op = 6303;
				break;
			case (int)OpCode.OP_HEARTARENA_ASK_COMMITSCORE:
				ctx.op = 6304;
				break;
			case (int)OpCode.OP_HEARTARENA_ASK_MATCHRESULT:
				ctx.op = 6305;
				break;
			case (int)OpCode.OP_HEARTARENA_ASK_RANKING:
				ctx.op = 6306;
				break;
			case (int)OpCode.OP_HEARTARENA_ASK_GETPRIZE:
				ctx.op = 6307;
				break;
			case (int)OpCode.OP_HEARTARENA_ASK_AGAIN:
				ctx.op = 6308;
				break;
				
			case (int)OpCode.OP_ANNOUNCEMENT_ASK:
				ctx.op = 6901;
				break;
			case (int)OpCode.OP_MONTHLY_ASK_CONTENT:
				ctx.op = 6904;
				break;
			case (int)OpCode.OP_MONTHLY_ASK_ATTEND:
				ctx.op = 6905;
				break;
			case (int)OpCode.OP_MONTHLY_ASK_REATTEND:
				ctx.op = 6906;
				break;
			case (int)OpCode.OP_ACTIVITIES_ASK_STATUS:
				break;
				
			case (int)OpCode.OP_DWARFTREASURE_ASK_CONTENT:
				ctx.op = 6909;
				break;
			case (int)OpCode.OP_DWARFTREASURE_ASK_EXCHANGE:
				ctx.op = 6910;
				break;
			case (int)OpCode.OP_ACHIEVE_ASK_INITIALIZE:
				ctx.op = 6703;
				break;
			case (int)OpCode.OP_ACHIEVE_ASK_GETPRIZE:
				ctx.op = 6704;
				break;
			case (int)OpCode.OP_SUITHORNOR_ASK_INITIALIZE:
				ctx.op = 6701;
				break;
			case (int)OpCode.OP_SUITHORNOR_ASK_GETPRIZE:
				ctx.op = 6702;
				break;
				
			case (int)OpCode.OP_CLOTHDEPOT_ASK_INITIALIZE:
				ctx.op = 6203;
				break;
			case (int)OpCode.OP_CLOTHDEPOT_ASK_GETSALEPRIZE:
				ctx.op = 6204;
				break;
			case (int)OpCode.OP_CLOTHDEPOT_ASK_BUYCLOTH:
				ctx.op = 6205;
				break;
			case (int)OpCode.OP_MATERIALDEPOT_ASK_INITIALIZE:
				ctx.op = 6202;
				break;
				
			case (int)OpCode.OP_MAGICROOM_ASK_INITIALIZE:
				ctx.op = 7101;
				break;
			case (int)OpCode.OP_MAGICROOM_ASK_EXEMI:
				ctx.op = 7102;
				break;
			case (int)OpCode.OP_MAGICROOM_ASK_EXEMENG:
				ctx.op = 7103;
				break;
			case (int)OpCode.OP_MAGICROOM_ASK_EXEHUAN:
				ctx.op = 7104;
				break;
				
			case (int)OpCode.OP_SHOPMISSION_DAILY_ASKINIT:
				ctx.op = 6405;
				break;
			case (int)OpCode.OP_SHOPMISSION_DAILY_ASKPRIZE:
				ctx.op = 6406;
				break;
			case (int)OpCode.OP_SHOPMISSION_ORDER_ASKINIT:
				ctx.op = 6407;
				break;
			case (int)OpCode.OP_SHOPMISSION_ORDER_ASKFINISH:
				ctx.op = 6408;
				break;
				
			case (int)OpCode.OP_BSTREET_ASK_INFO:
				ctx.op = 6601;
				break;
			case (int)OpCode.OP_BSTREET_ASK_SHOPPING:
				ctx.op = 6602;
				break;
				
			case (int)OpCode.OP_CLOTH_ASKMAKE:
				ctx.op = 6201;
				break;
				
			case (int)OpCode.OP_MISSION_SEVA_ASKLOTTO:
				ctx.op = 6404;
				break;
			case (int)OpCode.OP_MISSION_SEVA_ASKLOTTOBATCH:
				ctx.op = 6409;
				break;
				
			case (int)OpCode.OP_BEAUTYSALON_ASK_CHANGEAVT:
				ctx.op = 6101;
				break;
				
			case (int)OpCode.OP_LADIESINFO_ASK_COMMITPOWERRECOVER:
				ctx.op = 6005;
				break;
				
			case (int)OpCode.OP_INVEST_ASK_CONTENT:
				ctx.op = 8601;
				break;
			case (int)OpCode.OP_INVEST_ASK_INVEST:
				ctx.op = 8602;
				break;
				
			case (int)OpCode.OP_MISSIONGIFT_ASK_CONTENT:
				ctx.op = 8605;
				break;
			case (int)OpCode.OP_MISSIONGIFT_ASK_GETPRIZE:
				ctx.op = 8606;
				break;
				
			case (int)OpCode.OP_ENLIVEN_ASK_CONTENT:
				ctx.op = 7001;
				break;
			case (int)OpCode.OP_ENLIVEN_ASK_PRIZE:
				ctx.op = 7003;
				break;

			// The purchase codes 8801 to 8803 and the pay code 8804 below all send ope 8800.
			case (int)OpCode.OP_PURCHASE_ASKFORPOWER:
				ctx.op = 8801;
				break;
			case (int)OpCode.OP_PURCHASE_ASKFORGEM:
				ctx.op = 8802;
				break;
			case (int)OpCode.OP_PURCHASE_ASKFORGOLD:
				ctx.op = 8803;
				break;
				
			case (int)OpCode.OP_PLATFORM_ASKSHARE:
				ctx.op = 6911;
				break;
			case (int)OpCode.OP_MISSION_ASKOutpostPrize:
				ctx.op = 6411;
				break;
			case (int)OpCode.OP_DCODE_ASKUSE:
				ctx.op = 8607;
				break;
			case (int)OpCode.OP_PAYRMB_ASKPAY:
				ctx.op = 8804;
				break;
			case (int)OpCode.OP_LOGIN_ASKBINDACCOUNT:
				ctx.op = 6006;
				break;
			// An unmapped op is still sent unchanged after this log, because nothing here stops
			// the request.
			default:
				Debug.Log("未定义协议");
				break;
		}
	}
	
	/// <summary>
	/// Initialize registers this as the WebClient error handler, so it fires for timeouts and
	/// transport errors from both Post and PostLit.
	/// </summary>
	public void RaiseRequestError(string error)
	{
		Debug.Log(error);
		CueWindow.GetInit().Open("网络异常,请重新操作!", true, OK_Event, Cancle_Event);
	}
	
	/// <summary>
	/// Closes any loading indicator left open by a failed Post, then returns to the login scene
	/// unless CommonData.bIsUpdate is set.
	/// </summary>
	void OK_Event(){
		SmallLoading.GetInit().Close();
		if(!CommonData.bIsUpdate){
			Application.LoadLevel((int)SceneSerialize.LOGIN);
		}
	}
	/// <summary>
	/// Does the same cleanup as OK_Event but quits the application instead of loading the login
	/// scene, again skipped while CommonData.bIsUpdate is set.
	/// </summary>
	void Cancle_Event(){
		SmallLoading.GetInit().Close();
		if(!CommonData.bIsUpdate){
			Application.Quit();
		}
	}

}
