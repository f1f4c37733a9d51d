using UnityEngine;

/// <summary>
/// @class pageMenu
/// @brief A page of the menu scene.
/// </summary>
public class pageMenu : baseGameObject {
	public scnMenu refScnMenu { get; set; }
	public menuinfo refMenuInfo { get { return refScnMenu.refMenuInfo; } }

	public virtual void Press(GameObject oBtn) {
	}

	public virtual void Exit() {
		refScnMenu.popPage(this);
	}
}
