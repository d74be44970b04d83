using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
	static TrainSelect Shop { get { return Get<TrainSelect>("Shop"); } }

	[Fact]
	public void BrowsingShowsEachTrain()
	{
		// The saved 2 must show on the second train's StatBrakes slider, which cannot be moved.
		PlayerPrefs.SetFloat("Svalue12", 2);
		Load("Menu");
		Assert.Equal(new[] { "Standart Train", "0" }, new[] { Text("TrainName"), Text("TrainCost") });
		Assert.Null(Obj("Prev"));
		Assert.NotNull(Obj("Play"));
		Shop.Next();
		Assert.Equal(new[] { "Sky Train", "3000" }, new[] { Text("TrainName"), Text("TrainCost") });
		Assert.NotNull(Obj("Buy"));
		Assert.Null(Obj("Play"));
		Assert.Equal(2, Get<Slider>("StatBrakes").value);
		Assert.False(Get<Slider>("StatBrakes").interactable);
		Shop.Prev();
		Assert.Equal("Standart Train", Text("TrainName"));
		Assert.Null(Obj("Prev"));
	}

	[Fact]
	public void BuyingATrainChargesItsPrice()
	{
		PlayerPrefs.SetInt("Score", 5000);
		Load("Menu", 160);
		Shop.Next();
		string printed = Printed(Shop.BuyShip);
		// 5000 - 3000 = 2000 is left, and the train becomes playable.
		Assert.Equal(2000, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("store1"));
		Assert.NotNull(Obj("Play"));
		Assert.Contains("Analytics: BuyTrain = 1", printed);
		Assert.Contains("Ads: skippable video shown", printed);
	}

	[Fact]
	public void PurchasesWantThePoints()
	{
		PlayerPrefs.SetInt("Score", 2999);
		Load("Menu");
		Shop.Next();
		// 2999 is one short of the 3000 price, so nothing is bought or charged.
		Shop.BuyShip();
		Assert.Equal(0, PlayerPrefs.GetInt("store1"));
		Assert.Equal(2999, PlayerPrefs.GetInt("Score"));
		Shop.Prev();
		PlayerPrefs.SetInt("Score", 300);
		Shop.buyUP(0);
		Shop.buyUP(0);
		Shop.buyUP(0);
		// 300 - 100 - 126 = 74, too little for the third upgrade at 173, so the stat stays at 2.
		Assert.Equal(74, PlayerPrefs.GetInt("Score"));
		Assert.Equal(2, PlayerPrefs.GetFloat("Svalue00"));
		Assert.Equal("173", Text("Price0"));
	}

	[Fact]
	public void UpgradeRaisesTheStatAndItsPrice()
	{
		PlayerPrefs.SetInt("Score", 1000);
		Load("Menu");
		Assert.Equal("100", Text("Price0"));
		Shop.buyUP(0);
		Assert.Equal(new[] { "900", "126" }, new[] { Text("ShopScore"), Text("Price0") });
		Assert.Equal(1, Get<Slider>("StatSpeed").value);
		Shop.buyUP(0);
		Assert.Equal(new[] { "774", "173" }, new[] { Text("ShopScore"), Text("Price0") });
		// Global.train[0] must then hold speed 2 from the two stat-0 upgrades and a vagoncount of
		// 1.
		Shop.buyUP(3);
		Assert.Equal(2, Global.train[0].speed);
		Assert.Equal(1, Global.train[0].vagoncount);
	}

	[Fact]
	public void WagonRowsBuyCapacityUpToLevelFive()
	{
		PlayerPrefs.SetInt("Score", 5000);
		PlayerPrefs.SetFloat("Svalue03", 2);
		PlayerPrefs.SetInt("Trainlist10", 4);
		Load("Menu");
		TrainList first = Shop.TrainsList[0], second = Shop.TrainsList[1];
		Assert.Equal(new[] { "15", "250" }, new[] { first.Col.text, first.Cost.text });
		first.OnClick();
		Assert.Equal(new[] { "18", "500" }, new[] { first.Col.text, first.Cost.text });
		// The first row costs 250: 5000 - 250 = 4750, its capacity goes from 15 to 18 and its
		// saved level to 1.
		Assert.Equal(new[] { 4750, 1 }, new[] { PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Trainlist00") });
		Assert.Equal("4750", Text("ShopScore"));
		Assert.Equal("1250", second.Cost.text);
		// The second row, saved at 4, costs 1250; buying it reaches 30 and hides its buy button.
		second.OnClick();
		Assert.Equal("30", second.Col.text);
		Assert.False(second.Buybtn.activeSelf);
		Assert.True(first.Buybtn.activeSelf);
	}

	[Fact]
	public void EngineAndBrakePanelsSpendTheScore()
	{
		PlayerPrefs.SetInt("Score", 400);
		PlayerPrefs.SetInt("TrainEngine", 40);
		Load("Menu");
		Assert.Equal("$400", Text("TextScore"));
		Get<ShopPanel>("EnginePanel").Buy();
		// The engine costs 100 and the brakes 200: 400, then 300, then 100.
		Assert.Equal("$300", Text("TextScore"));
		Get<ShopPanel>("BrakesPanel").Buy();
		Assert.Equal("$100", Text("TextScore"));
		Assert.Equal(new[] { 50, 10 }, new[] { PlayerPrefs.GetInt("TrainEngine"), PlayerPrefs.GetInt("TrainBrakes") });
		Engine.Frames(1);
		Assert.Equal(0.5f, Get<Image>("EngineBar").transform.localScale.x);
		Assert.Equal(1, Get<Image>("EngineBuy").color.a);
		// With 100 left the brakes are refused and the score stays at 100.
		Get<ShopPanel>("BrakesPanel").Buy();
		Assert.Equal(100, PlayerPrefs.GetInt("Score"));
		Get<ShopPanel>("EnginePanel").Buy();
		Engine.Frames(1);
		// After another engine purchase, the engine button's alpha must drop to 0.333.
		Assert.Equal(0.333f, Get<Image>("EngineBuy").color.a);
	}
}
