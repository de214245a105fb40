/*
 * Loading screen shown before the game scene. When isloadLevel is set, it waits one frame end and
 * then loads the GAME scene asynchronously. A random tip, prefixed with the fontColor tag, changes
 * every fChangeTime seconds. The point sprites fade in one after another and then fade out in
 * reverse, repeating back and forth.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelLoading : MonoBehaviour 
{
    public UILabel TipLab;
    public List<UISprite> PointSpr = new List<UISprite>();

    /// <summary>
    /// A colour tag placed before the tip text, so the label colours it.
    /// </summary>
    public string fontColor = "[ff7b5c]";
    
    private int pointIndex = 0;
    
    private List<string> TipList = new List<string>();
	
	public bool isloadLevel = true;
	public float fChangeTime = 3;
	private AsyncOperation async;
	
	private bool isAdd = true;
	private float curTime;
	
	void Awake()
    {
		InitTips();
    }

    void Start()
    {
		if (isloadLevel)
		{
			StartCoroutine(loadScene());
		}
    }

    void OnEnable()
    {
		curTime = fChangeTime;
		int index = UnityEngine.Random.Range(0, TipList.Count);
		TipLab.text = fontColor + TipList[index];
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
	
	IEnumerator loadScene()
	{
		// Waiting one frame lets the loading screen draw before the scene load starts.
		yield return new WaitForEndOfFrame();
		async = Application.LoadLevelAsync((int)SceneSerialize.GAME);
		yield return async;
	}
	
	void Update()
	{
		curTime -= Time.deltaTime;
		if (curTime <= 0)
		{
			// Calling OnEnable resets the timer and picks a new tip.
			OnEnable();
		}
		if (isAdd)
		{
			// Alpha rises by 2 per second, so each dot takes about 0.5 s to go from 0 to 1.
			PointSpr[pointIndex].alpha += Time.deltaTime * 2;
			if (PointSpr[pointIndex].alpha >= 1)
			{
				pointIndex += 1;
				if (pointIndex >= PointSpr.Count)
				{
					// Staying on the last dot makes it the first to fade out when the direction
					// flips.
					pointIndex = PointSpr.Count - 1;
					isAdd = false;
				}
			}
		}
		else
		{
			PointSpr[pointIndex].alpha -= Time.deltaTime * 2;
			if (PointSpr[pointIndex].alpha <= 0)
			{
				pointIndex -= 1;
				if (pointIndex < 0)
				{
					// Staying on dot 0 makes it the first to fade in again.
					pointIndex = 0;
					isAdd = true;
				}
			}
		}
	}
}
