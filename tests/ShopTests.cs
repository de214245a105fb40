/*
 * Guest-login UI tests for the shop refit rows, the street detail list and the star cost window,
 * each driving windows by click or SendMessage and checking label text, sprites and which windows
 * are shown.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ARefitRowNeedsTheGoldOfItsPrice()
	{
		Play.GuestLogin();
		Assert.Equal("更换地板为：木纹地板，价格：800金币", Play.Text("Refit_Floor_Info"));
		Assert.Equal("更换地毯为：红地毯，价格：5000金币", Play.Text("Refit_Carpet_Info"));
		Play.Obj("ShopRefitWindow").SetActive(true);

		// The carpet's 5000 price is out of reach, so the pay tip opens instead of the confirm;
		// the 800 floor row passes and swaps the refit window for the shop.
		Play.Click("Refit_Carpet");
		Assert.True(Play.Shown("PayTipWindow"));
		Assert.False(Play.Shown("RefitConfirm"));

		Play.Click("Refit_Floor");
		Assert.True(Play.Shown("RefitConfirm"));
		Assert.False(Play.Shown("ShopRefitWindow"));
		Assert.True(Play.Shown("AinShop"));
		Assert.True(Play.Shown("AinShop_Scene"));

		Play.Obj("ShopRefitWindow").SetActive(true);
		// An empty ShopRefit blanks the row's info label.
		Play.Obj("Refit_Floor").SendMessage("SetRefitData", new ShopRefit());
		Assert.Equal("", Play.Text("Refit_Floor_Info"));
	}

	[Fact]
	public void TheStreetDetailListsTheStreetsMaterials()
	{
		Play.GuestLogin();
		Play.Send("StreetDetail", "Reset", 1);
		Play.Frames(0.2f);
		Assert.Equal("素材街详情", Play.Text("StreetTitle"));
		Assert.Equal("material-70", Play.Sprite("GoodsIcon_0"));
		Assert.Same(GameData.GetInit().m_MaterialAtlas, Play.Obj("GoodsIcon_0").GetComponent<UISprite>().atlas);
		Assert.Equal("白色棉布", Play.Text("GoodsName_0"));
		Assert.Equal("当前拥有：3个", Play.Text("GoodsNum_0"));
		Assert.Equal("当前拥有：0个", Play.Text("GoodsNum_2"));

		// Street 99 changes nothing, so the list from street 1 stays.
		Play.Send("StreetDetail", "Reset", 99);
		Assert.Equal("白色棉布", Play.Text("GoodsName_0"));
		Play.Send("StreetDetail", "Reset", 2);
		Assert.Equal("缎面丝带", Play.Text("GoodsName_3"));
		Assert.Equal("当前拥有：0个", Play.Text("GoodsNum_3"));

		// An unknown material ID clears that slot's icon, name and count.
		Play.Obj("Goods_3").SendMessage("SetMaterialID", 999);
		Assert.Equal("", Play.Sprite("GoodsIcon_3"));
		Assert.Equal("", Play.Text("GoodsName_3"));
		Assert.Equal("", Play.Text("GoodsNum_3"));

		Play.Send("StreetDetail", "Close");
		Assert.False(Play.Shown("StreetDetail"));
		Assert.True(Play.Shown("Street"));
	}

	[Fact]
	public void TheStarCostSpendsFiveStarsOrRefuses()
	{
		Play.GuestLogin();
		Play.Send("StarCostWindow", "Reset");
		Assert.Equal("需要花费 5 个星星素材，\n你确定要参加吗？", Play.Text("StarCostInfo"));

		// The first confirm spends the cost and leaves 1 of material 76; the second, with too few
		// left, opens the confirm dialog and spends nothing.
		Play.Send("StarCostWindow", "Cost_Confirm");
		Assert.Equal(1, Singleton<MaterialDepotHelper>.InStance().FindMaterial(76).num);
		Assert.False(Play.Shown("StarCostWindow"));
		Assert.True(Play.Shown("Mission"));
		Assert.False(Play.Shown("ConfirmWindow"));

		Play.Send("StarCostWindow", "Cost_Confirm");
		Assert.True(Play.Shown("ConfirmWindow"));
		Assert.Equal(1, Singleton<MaterialDepotHelper>.InStance().FindMaterial(76).num);
	}
}
