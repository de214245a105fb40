/*
 * Back button that sends OpenWindow 0 upward, which ActivitiesEvent turns into its part view.
 */
using UnityEngine;

public class LeiJiEvent : MonoBehaviour 
{
    public UIButton backBtn;
    void Start()
    {
        backBtn.SetUpEvent(BackEvent, 0);
    }

    void BackEvent(object obj)
    {
		base.SendMessageUpwards("OpenWindow", 0, SendMessageOptions.DontRequireReceiver);
    }
}
