/// <summary>
/// Names shared across the game: damage kinds, gun and enemy kinds, sound keys, pages, purchases,
/// shop and money kinds, achievements and the two stage modes. Some names become asset or object
/// names: scnGame.addpage names a child after an enumPage, and SoundManager loads
/// sound/common/&lt;name&gt; for a CommonsfxIdx.
/// </summary>
public enum eDamageState { non, headshot, corrosive, slag }

public enum eGunType { Warrior, Monster, Robot, Special, Slag, One }

public enum eEnemyType { monster, zombie, robot }

public enum sfxGame {
	fire, gunreload, fireimpact, headshot, voiceheadshot, damage, die, flydie, levelup, playerdamage, rockimpact, energylow,
	ready1, ready2, ready3, ready4, ready5, one, two, three, bomb, metal, zombiestart1, zombiestart2, zombiestart3
}

public enum enumPage { gameresult, shop, purchase }

public enum ePurchase { gun, gunslot, itembomb, itemheart, itemfreeze, itemshield }

public enum eShopState { gold, silver }

public enum eMode { }

public enum eReturnState { non }

public enum eAchievement { kill, headshot, level, finishfullhp, heart, freeze, bomb, havegun }

public enum eStageMode { kill, time }

public enum eMoney { dia, gold }

public enum CommonsfxIdx { click }
