/*
 * Holds the three saved data objects. The constructor loads settings, game data list and team data
 * by their prefs keys. Save writes each one back, then flushes PlayerPrefs to disk.
 */
using UnityEngine;

public class StoreManager {

	public SettingData settingData;
	public GameDataList gameDataList;
	public MyTeamData myTeamData;

	public StoreManager(){
		LoadData();
	}

	private void LoadData(){
		settingData = RWData.Load<SettingData>(SettingData.prefsKey);
		gameDataList = RWData.Load<GameDataList>(GameDataList.prefsKey);
		myTeamData = RWData.Load<MyTeamData>(MyTeamData.prefsKey);
	}

	public void Save(){
		myTeamData.Save(MyTeamData.prefsKey);
		settingData.Save(SettingData.prefsKey);
		gameDataList.Save(GameDataList.prefsKey);
		SaveFlush();
	}

	private void SaveFlush(){
		PlayerPrefs.Save();
	}
}
