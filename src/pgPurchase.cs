/// <summary>
/// Confirmation page for buying a gun, a gun slot or a consumable item. Press plays a click sound
/// and routes by button name: either close button leaves, and "btnyes" runs the purchase chosen by
/// refMenuInfo.selectPurchase. Each purchase compares the balance with the price, charges it
/// through refScnMenu, updates m_sUserInfo and pops the page. On a shortfall it pops the page and
/// opens the shop page on the matching currency tab.
/// </summary>
public class pgPurchase : pageMenu {
	public override void Press(UnityEngine.GameObject oBtn){
		Singleton<SoundManager>.Instance.Play (CommonsfxIdx.click, false);
		// These are separate ifs, not else-ifs, so every name test runs on each press.
		if("btnpurchaseclose" == oBtn.name){
			Exit ();
		}
		if("closepurchase" == oBtn.name){
			Exit ();
		}
		if("btnyes" == oBtn.name){
			// A selectPurchase of zero routes to the gun purchase; the other cases compare against
			// ePurchase values.
			if(refMenuInfo.selectPurchase == 0){
				purchaseGun ();
			}else if(refMenuInfo.selectPurchase == ePurchase.gunslot){
				purchaseGunSlot();
			}else if(refMenuInfo.selectPurchase == ePurchase.itembomb){
				purchaseBomb();
			}else if(refMenuInfo.selectPurchase == ePurchase.itemheart){
				purchaseHeart();
			}else if(refMenuInfo.selectPurchase == ePurchase.itemfreeze){
				purchaseFreeze();
            }else if (refMenuInfo.selectPurchase == ePurchase.itemshield)
            {
                purchaseShield();
            }
        }
	}

	private void purchaseGunSlot(){
		// Price grows with the owned slot count: 4 costs 4000, 5 costs 8000, any other count costs
		// 2000. With 4 slots and 5000 gold, the count becomes 5 and gold drops by 4000.
		int iPrice = 2000;
		if(m_sUserInfo.SlotCount == 4){
			iPrice = 4000;
		}else if(m_sUserInfo.SlotCount == 5){
			iPrice = 8000;
		}
		// A balance exactly equal to the price is enough.
		if(m_sUserInfo.Gold >= iPrice){
			m_sUserInfo.SlotCount += 1;
			refScnMenu.addGold(-iPrice);
			Exit ();
		}else{
			// The page is popped first, then selectShop is set before the shop page is added.
			Exit ();
			refMenuInfo.selectShop = eShopState.gold;
			refScnMenu.addpage(enumPage.shop);
		}
	}

    private void purchaseShield()
    {
        if (m_sUserInfo.Gold >= refMenuInfo.itemprice)
        {
            m_sUserInfo.shield += 1;
            refScnMenu.addGold(-refMenuInfo.itemprice);
            Exit();
        }
        else
        {
            Exit();
            refMenuInfo.selectShop = eShopState.gold;
            refScnMenu.addpage(enumPage.shop);
        }
    }

    private void purchaseFreeze(){
		if(m_sUserInfo.Gold >= refMenuInfo.itemprice){
			m_sUserInfo.itemFreeze += 1;
			refScnMenu.addGold(-refMenuInfo.itemprice);
			Exit ();
		}else{
			Exit ();
			refMenuInfo.selectShop = eShopState.gold;
			refScnMenu.addpage(enumPage.shop);
		}
	}

	private void purchaseHeart(){
		if(m_sUserInfo.Gold >= refMenuInfo.itemprice){
			m_sUserInfo.itemHeart += 1;
			refScnMenu.addGold(-refMenuInfo.itemprice);
			Exit ();
		}else{
			Exit ();
			refMenuInfo.selectShop = eShopState.gold;
			refScnMenu.addpage(enumPage.shop);
		}
	}

	private void purchaseBomb(){
		if(m_sUserInfo.Gold >= refMenuInfo.itemprice){
			m_sUserInfo.itemBomb += 1;
			refScnMenu.addGold(-refMenuInfo.itemprice);
			Exit ();
		}else{
			Exit ();
			refMenuInfo.selectShop = eShopState.gold;
			refScnMenu.addpage(enumPage.shop);
		}
	}

	private void purchaseGun(){
		// A purchase of 0 means the gun is paid in Dia and a shortfall opens the silver tab;
		// otherwise it is paid in Gold.
		if(refMenuInfo.selectGun.purchase == 0){
			if(m_sUserInfo.Dia < refMenuInfo.selectGun.purchasevalue){
				Exit ();
				refMenuInfo.selectShop = eShopState.silver;
				refScnMenu.addpage(enumPage.shop);
				return;
			}
			refScnMenu.addDia(-refMenuInfo.selectGun.purchasevalue);
		}else{
			if(m_sUserInfo.Gold < refMenuInfo.selectGun.purchasevalue){
				Exit ();
				refMenuInfo.selectShop = eShopState.gold;
				refScnMenu.addpage(enumPage.shop);
				return;
			}
			refScnMenu.addGold(-refMenuInfo.selectGun.purchasevalue);
		}
		// The gun is recorded only after payment, with just its id set.
		haveguninfo sTemp = new haveguninfo ();
		sTemp.id = refMenuInfo.selectGun.id;
		m_sUserInfo.addHaveGun (sTemp);
		Exit ();
	}

	public override void Exit(){
		refScnMenu.popPage (this);
	}
}
