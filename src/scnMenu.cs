using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// @class scnMenu
/// @brief The menu scene: its pages and the user's money.
/// </summary>
public class scnMenu : baseGameObject {
	public menuinfo refMenuInfo { get; set; }
	public List<pageMenu> listPage { get; set; }

	void Awake() {
		refMenuInfo = new menuinfo();
		listPage = new List<pageMenu>();
	}

	public void addGold(int gold) {
		m_sUserInfo.addGold(gold);
		m_sUserInfo.save();
	}

	public void addDia(int dia) {
		m_sUserInfo.addDia(dia);
		m_sUserInfo.save();
	}

	/// <summary>
	/// @brief Opens a page: the purchase dialog, or a plain page for the others.
	/// </summary>
	public void addpage(enumPage page) {
		GameObject go = new GameObject(page.ToString());
		go.transform.parent = transform;
		pageMenu sPage = enumPage.purchase == page ? go.AddComponent<pgPurchase>() : go.AddComponent<pageMenu>();
		sPage.refScnMenu = this;
		listPage.Add(sPage);
	}

	public void popPage(pageMenu page) {
		listPage.Remove(page);
		Destroy(page.gameObject);
	}
}
