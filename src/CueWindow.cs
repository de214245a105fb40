/*
 * Modal message popup that registers itself as the static instance in Awake. Open closes the small
 * loading indicator and shows either OK and Cancel buttons, or only a tap on the background. It
 * also stores the callbacks. Any press runs its callback, and the background counts as OK. Close
 * then plays the "end" animation and hides the popup 0.4 s later.
 */
using UnityEngine;

public class CueWindow : MonoBehaviour 
{
	public UIButton okBtn;
	public UIButton cancelBtn;
	public UIButton groundBtn;
	public UILabel cueStr;
	public GameObject cueObj;
	public Animator animator;

	private CueDelegate Delegate_OK;
	private CueDelegate Delegate_Cancel;

	private static CueWindow pInit = null;
	void Awake()
	{
		pInit = this;
		okBtn.SetUpEvent(ButtonEvent,"OK");
		cancelBtn.SetUpEvent(ButtonEvent,"Cancel");
		groundBtn.SetUpEvent(ButtonEvent,"OK");
	}
	
	/// <summary>
	/// Returns null until Awake has run.
	/// </summary>
	public static CueWindow GetInit()
	{
		return pInit;
	}
	
	public void Open(string content,bool showButton = false,CueDelegate okFun = null,CueDelegate cancelFun = null)
	{
        SmallLoading.GetInit().Close();
        if (showButton)
		{
			okBtn.gameObject.SetActive(true);
			cancelBtn.gameObject.SetActive(true);
			groundBtn.enabled = false;
		}
		else
		{
			okBtn.gameObject.SetActive(false);
			cancelBtn.gameObject.SetActive(false);
			groundBtn.enabled = true;
		}
		
		cueStr.text = content;
		// Each Open replaces both callbacks, so only the latest caller's handlers run.
		Delegate_OK = okFun;
		Delegate_Cancel = cancelFun;
		
		cueObj.SetActive(true);
	}
	
	public void Close()
	{
		animator.Play("end");
		// The delay lets the "end" animation play before the popup is deactivated.
		Invoke("LateClose", 0.4f);
	}
	
	private void LateClose()
	{
		cueObj.SetActive(false);
	}
	
	void ButtonEvent(object obj)
	{
		if (obj.ToString() == "OK")
		{
			if (Delegate_OK != null)
			{
				Delegate_OK();
			}
		}
		else
		{
			if (Delegate_Cancel != null)
			{
				Delegate_Cancel();
			}
		}
		
		Close();
	}
}
