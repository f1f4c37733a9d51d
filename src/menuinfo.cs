/// <summary>
/// @class menuinfo
/// @brief What the menu has selected.
/// </summary>
public class menuinfo {
	public ePurchase selectPurchase { get; set; }
	public modelgun selectGun { get; set; }
	public int itemprice { get; set; }
	public eShopState selectShop { get; set; }
}
