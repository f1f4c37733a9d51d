/*
 * Loads the JSON tables under Resources/data into typed lists once, when constructed, and answers
 * lookups on them. selectStage must run before getStageData, curMap or curChapterStage are used:
 * it picks the chapter-stage row and its map, then loads that stage's own wave file. Until then
 * the stage list is empty and both current properties are null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// @class ControlData
/// @brief The data tables (Resources/data), loaded once.
/// </summary>
public class ControlData {
	List<modelgun> m_listGun;
	List<modelenemy> m_listEnemy;
	List<modelenemylevel> m_listEnemyLevel;
	List<modelchapterstage> m_listChapterStage;
	List<modelmappos> m_listMap;
	List<modelshield> m_listShield;
	List<modeleventstage> m_listEventStage;
	List<modelstage> m_listStage = new List<modelstage>();

	public modelmappos curMap { get; set; }
	public modelchapterstage curChapterStage { get; set; }
	public List<gamewave> listSaveWave { get; set; }

	public ControlData() {
		listSaveWave = new List<gamewave>();
		m_listGun = load<modelgun>("gun");
		m_listEnemy = load<modelenemy>("enemy");
		m_listEnemyLevel = load<modelenemylevel>("enemylevel");
		m_listChapterStage = load<modelchapterstage>("chapterstage");
		m_listMap = load<modelmappos>("mappos");
		m_listShield = load<modelshield>("shield");
		m_listEventStage = load<modeleventstage>("eventstage");
	}

	/// <summary>
	/// Reads the TextAsset at Resources/data/&lt;strName&gt; and parses its text as a JSON array of
	/// T.
	/// </summary>
	List<T> load<T>(string strName) {
		TextAsset text = Resources.Load<TextAsset>("data/" + strName);
		return JsonConvert.DeserializeObject<List<T>>(text.text);
	}

	/// <summary>
	/// @brief Selects a chapter's stage: its map and its wave rows.
	/// </summary>
	public void selectStage(int iChapter, int iStage) {
		// First throws when no row matches, and so does the map lookup below; the lookups further
		// down that use FirstOrDefault give null instead.
		curChapterStage = m_listChapterStage.First(s => s.chapter == iChapter && s.stage == iStage);
		curMap = m_listMap.First(m => m.map == curChapterStage.map);
		// Each stage has its own file, e.g. chapter 2, stage 3 loads data/stage/2_3.
		m_listStage = load<modelstage>("stage/" + iChapter + "_" + iStage);
	}

	public List<modelstage> getStageData() {
		return m_listStage;
	}

	public modelenemy getEnemy(string strName) {
		return m_listEnemy.First(e => e.name == strName).Clone();
	}

	public modelenemylevel getEnemyLevel(int iLv) {
		return m_listEnemyLevel.FirstOrDefault(l => l.level == iLv);
	}

	public modelshield getShield(int iLv) {
		return m_listShield.FirstOrDefault(s => s.lv == iLv);
	}

	public int getTotalChapter() {
		// Counts distinct chapter numbers, not rows: rows (1,1), (1,2) and (2,1) give 2.
		return m_listChapterStage.Select(s => s.chapter).Distinct().Count();
	}

	public int getChapterTotalStage(int iChapter) {
		// Counts rows, so rows (1,1), (1,2) and (2,1) give 2 for chapter 1.
		return m_listChapterStage.Count(s => s.chapter == iChapter);
	}

	public modelgun getGun(int iId) {
		return m_listGun.FirstOrDefault(g => g.id == iId);
	}

	public List<modelgun> getGunList() {
		return m_listGun;
	}

	public List<modeleventstage> getEventStage(string strChapter) {
		return m_listEventStage.Where(e => e.chapter == strChapter).ToList();
	}
}
