/*
 * Keeps connection and version settings on a component that survives scene loads and can be
 * reached through the static GetInit. Awake registers the instance and replaces the server address
 * with the login endpoint for the current platform.
 */
using UnityEngine;

public class ServerInfo : MonoBehaviour 
{

	/// <summary>
	/// Awake switches on this value, so it has to be set before the component wakes.
	/// </summary>
	public E_Platform		CurPlatform = E_Platform.Platform_BaiDu; // 渠道

	public string		m_strVersion = "1.1.5.2000";

	public string		m_strServer = "http://192.168.10.108:10866/"; //测试
	
	public string		m_ResServer = "192.168.10.16";
    

	public string		m_ResMd5 = "6F8B3652FB280D1B5026DE11FD0E4665";

	public int			m_ResVersion;
	public int			m_ResSize;

    private static ServerInfo pInit = null;

   
	/// <summary>
	/// The ke ys. don't modify
	/// </summary>
	public string	m_strKeys = "12345678";
	public string	m_KeyVal = "ResVersion";

	/// <summary>
	/// GetInit returns null until this has run, so callers from Awake of other objects may see no
	/// instance.
	/// </summary>
	void Awake(){
		pInit = this;
		DontDestroyOnLoad(this.gameObject);
		// Every branch, including default, assigns m_strServer, so whatever value it held before
		// Awake is always replaced.
		switch (this.CurPlatform) {
		case E_Platform.Platform_BaiDu://百度登录服务器地址
			m_strServer = "http://login1.example/MM-Loyal-Web/Amfphp/Requests/UnityRequest.php";
			break;
		case E_Platform.Platform_360://360登录服务器地址
			m_strServer = "http://login2.example/MM-Loyal-Web/Amfphp/Requests/UnityRequest.php";
			break;
		case E_Platform.Platform_UC://UC登录服务器地址
			m_strServer = "http://login3.example/MM-Loyal-Web/Amfphp/Requests/UnityRequest.php";
			break;
		case E_Platform.Platform_DangLe://当乐登录服务器地址
			m_strServer = "http://login4.example/MM-Loyal-Web/Amfphp/Requests/UnityRequest.php";
			break;
		case E_Platform.Platform_XiaoMi://小米登录服务器地址
			m_strServer = "http://login5.example/MM-Loyal-Web/Amfphp/Requests/UnityRequest.php";
			break;			
		default:                //本地服务器地址
			m_strServer = "http://192.168.10.34/MM-Loyal-Web/Amfphp/Requests/UnityRequest.php";
			break;
		}
	}

	/// <returns>The init.</returns>
	public static ServerInfo GetInit()
	{
		return pInit;
	}
	
}
