/// <summary>
/// This project's addition to NGUI's button: a click (the OnClick message) calls the event with its
/// parameter, unless the button is disabled.
/// </summary>
public partial class UIButton
{
	private ClickEvent m_ClickEvent;
	private object m_Param;

	public void SetUpEvent(ClickEvent fun, object param = null)
	{
		m_ClickEvent = fun;
		m_Param = param;
	}

	void OnClick()
	{
		if (enabled && m_ClickEvent != null)
		{
			m_ClickEvent(m_Param);
		}
	}
}
