/*
 * Each toggle changes the shared SettingData at once and redraws all three labels. Only music is
 * pushed to AudioManager here, and nothing is written to storage until CloseAction saves.
 */
using UnityEngine;

/// <summary>
/// Music, sound and notifications, each on or off. Music and sound are volumes from 0 to 248, so
/// on is 248. Closing saves.
/// </summary>
public class DialogSetting : UIDialog
{
	public UILabel labelMusic;
	public UILabel labelSound;
	public UILabel labelNotification;

	public void Setup()
	{
		UpdateLabels();
	}

	private void UpdateLabels()
	{
		SettingData data = AppManager.instance.StoreManager.settingData;
		// Any volume above zero reads as on.
		labelMusic.text = data.musicOn > 0 ? "MUSIC ON" : "MUSIC OFF";
		labelSound.text = data.soundOn > 0 ? "SOUND ON" : "SOUND OFF";
		labelNotification.text = data.notification ? "NOTIFICATION ON" : "NOTIFICATION OFF";
	}

	public void MusicAction()
	{
		SettingData data = AppManager.instance.StoreManager.settingData;
		// Toggle: a positive volume, such as 248, becomes 0, and 0 becomes 248.
		data.musicOn = data.musicOn > 0 ? 0 : 248;
		MonoInstance<AudioManager>.instance.SetVolume(data.musicOn);
		UpdateLabels();
	}

	public void SoundAction()
	{
		SettingData data = AppManager.instance.StoreManager.settingData;
		data.soundOn = data.soundOn > 0 ? 0 : 248;
		UpdateLabels();
	}

	public void NotificationAction()
	{
		SettingData data = AppManager.instance.StoreManager.settingData;
		data.notification = !data.notification;
		UpdateLabels();
	}

	public void CloseAction()
	{
		AppManager.instance.StoreManager.Save();
		Close();
	}
}
