/*
 * Sends JSON requests to a single HTTP endpoint and returns the parsed JSON responses through
 * callbacks. One instance persists across scene loads; it registers itself in Awake and is fetched
 * with GetInstance. DirectUrl must set the endpoint before Request is called. Request starts a
 * coroutine that posts the Base64-encoded JSON as a "post" form field and waits frame by frame. On
 * a deadline or transport error it calls the accumulated error handlers instead of the callback.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace Simple2D{
	
	public class WebClient : MonoBehaviour {
		
		public delegate void WebClientErrorFunction(string ctx);
		
		public WebClientErrorFunction errorcb;
		
		static WebClient _instance;
		
		string _url;
		
		public static WebClient GetInstance(){
			return _instance;
		}
		
		void Awake(){
			DontDestroyOnLoad(this.gameObject);
			_instance = this;
		}
		
		
		public void DirectUrl(string url){
			_url = url;
		}
		
		public void ErrorCall(WebClientErrorFunction fun){
			// Handlers accumulate, so registering the same method twice runs it twice for each
			// error.
			errorcb += fun;
		}
		
		public void Request(JsonData request, int timeout, UniAsyncCallback callback){
			Debug.Log("[request::]"+request.ToJson());
			StartCoroutine(IRequest(request, timeout, callback));
		}
		
		IEnumerator IRequest(JsonData _request, int timeout, UniAsyncCallback _callback){
			DateTime maxtime = DateTime.Now.AddMilliseconds(timeout);
			string paras = "post="+Base64Util.Encode(_request.ToJson());
			byte[] data = System.Text.Encoding.UTF8.GetBytes(paras);
			WWW www = new WWW(_url, data);
			
			while(!www.isDone){
				TimeSpan span = DateTime.Now - maxtime;
				if(span.Milliseconds > 0){
					www = null;
					OnError("网络通讯超时");
					yield break;
				}
				yield return null;
			}
			
			if(www.error != null){
				OnError(www.error);
				www = null;
				yield break;
			}
			
			Debug.Log("[response::]"+Base64Util.Decode(www.text));
			// Line breaks are stripped from the decoded text before JsonMapper parses it.
			string tempWWW=Base64Util.Decode(www.text).Replace("\r\n", string.Empty);
			JsonData _response = JsonMapper.ToObject(tempWWW);
			_callback.Invoke(_response);

		}
		
		void OnError(string error){
			if(errorcb != null){
				errorcb(error);
			}
		}
	}
}
