/*
 * Runs the purchase page of a menu scene against a fresh profile. Each press opens a new purchase
 * page and presses one button. A purchase with enough money updates and saves the profile, then
 * closes the page. Without enough money it opens the shop on a matching tab, and the close buttons
 * buy nothing.
 */
using UnityEngine;
using Xunit;

public class menutests {
	/// <summary>
	/// Starts a fresh profile and menu, with the item and price the purchase page will read.
	/// </summary>
	static scnMenu menu(ePurchase purchase, int price) {
		stage.fresh();
		scnMenu scene = new GameObject("menu").AddComponent<scnMenu>();
		scene.refMenuInfo.selectPurchase = purchase;
		scene.refMenuInfo.itemprice = price;
		return scene;
	}

	/// <summary>
	/// A new GameObject carrying the button's name stands in for the pressed button.
	/// </summary>
	static void press(scnMenu scene, string button) {
		scene.addpage(enumPage.purchase);
		scene.listPage[scene.listPage.Count - 1].Press(new GameObject(button));
	}

	[Fact]
	public void PurchaseWithEnoughGoldBuysAndCloses() {
		scnMenu scene = menu(ePurchase.itembomb, 200);
		ControlUserInfo user = stage.user;
		press(scene, "btnyes");
		Assert.Equal(2, (int)user.itemBomb);
		// The profile starts with 1000 gold and one of each item, so 200 is spent and the bomb
		// count goes to 2.
		Assert.Equal(800, (int)user.Gold);
		Assert.Empty(scene.listPage);
		scene.refMenuInfo.selectPurchase = ePurchase.itemheart;
		press(scene, "btnyes");
		scene.refMenuInfo.selectPurchase = ePurchase.itemfreeze;
		press(scene, "btnyes");
		scene.refMenuInfo.selectPurchase = ePurchase.itemshield;
		press(scene, "btnyes");
		// Four purchases at 200 each leave 200 of the starting 1000.
		Assert.Equal((2, 2, 2, 200), ((int)user.itemHeart, (int)user.itemFreeze, (int)user.shield, (int)user.Gold));

		// the spent gold is saved
		Engine.Clear();
		Assert.Equal(200, (int)stage.user.Gold);
	}

	[Fact]
	public void PurchaseWithoutEnoughMoneyOpensTheShopOnItsTab() {
		scnMenu scene = menu(ePurchase.itemheart, 5000);
		// 5000 is more than the 1000 gold, so nothing is bought and the page gives way to the
		// shop.
		press(scene, "btnyes");
		Assert.Equal(1, (int)stage.user.itemHeart);
		Assert.Equal("shop", Assert.Single(scene.listPage).name);
		Assert.Equal(eShopState.gold, scene.refMenuInfo.selectShop);

		scene = menu(ePurchase.gun, 0);
		scene.refMenuInfo.selectGun = GameManager.Instance.ctData.getGun(3);
		press(scene, "btnyes");
		Assert.Equal(4, stage.user.getTotalHaveGun());
		// Gun 3 takes 3 of the 5 starting dia.
		Assert.Equal(2, (int)stage.user.Dia);
		press(scene, "btnyes");
		Assert.Equal(4, stage.user.getTotalHaveGun());
		// A second press keeps four guns and opens the shop on its silver tab.
		Assert.Equal(eShopState.silver, scene.refMenuInfo.selectShop);
	}

	[Fact]
	public void GunAndSlotPurchasesTakeGold() {
		scnMenu scene = menu(ePurchase.gunslot, 0);
		// The starting 1000 gold does not buy a slot.
		press(scene, "btnyes");
		Assert.Equal(3, (int)stage.user.SlotCount);
		Assert.Equal("shop", Assert.Single(scene.listPage).name);
		stage.user.Gold = 6000;
		press(scene, "btnyes");
		Assert.Equal(4, (int)stage.user.SlotCount);
		press(scene, "btnyes");
		// Two slots take all 6000 gold.
		Assert.Equal((5, 0), ((int)stage.user.SlotCount, (int)stage.user.Gold));

		stage.user.Gold = 2500;
		scene.refMenuInfo.selectPurchase = ePurchase.gun;
		scene.refMenuInfo.selectGun = GameManager.Instance.ctData.getGun(4);
		press(scene, "btnyes");
		// Gun 4 takes 2000 of the 2500 gold.
		Assert.Equal(500, (int)stage.user.Gold);
		Assert.NotNull(stage.user.getHaveGun(scene.refMenuInfo.selectGun));
	}

	[Theory]
	[InlineData("btnpurchaseclose")]
	[InlineData("closepurchase")]
	public void CloseButtonsBuyNothing(string button) {
		scnMenu scene = menu(ePurchase.itembomb, 300);
		press(scene, button);
		Assert.Empty(scene.listPage);
		Assert.Equal(1000, (int)stage.user.Gold);
	}
}
