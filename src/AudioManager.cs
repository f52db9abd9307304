/*
 * Plays sounds by finding a SoundIds value in soundIds and using the AudioSource at the same index
 * in audioSources, so both arrays must stay in the same order. Volume is the stored setting
 * divided by fullVolumeSetting: musicOn for BgmMenu and soundOn for all others, so a setting of
 * 124 gives 0.5.
 */
using UnityEngine;
public class AudioManager : MonoInstance<AudioManager>
{
    public SoundIds[] soundIds;
    public AudioSource[] audioSources;
    float fullVolumeSetting = 248;
    public void PlaySound(SoundIds SOUND_ID)
    {
        if (audioSources != null && soundIds != null)
        {
            for (int i = 0; i < soundIds.Length; i++)
            {
                if (soundIds[i] == SOUND_ID )
                {
                    if (i < audioSources.Length)
                    {
                        if (SOUND_ID != SoundIds.BgmMenu)
                        {
                            audioSources[i].volume = AppManager.instance.StoreManager.settingData.soundOn / fullVolumeSetting;
                        }
                        else
                        {
                            audioSources[i].volume = AppManager.instance.StoreManager.settingData.musicOn / fullVolumeSetting;
                        }
                        // Only the first matching index is used, and a source that is already
                        // playing just gets the new volume instead of restarting.
                        if (audioSources[i].isPlaying)
                        {
                            break;
                        }
                        audioSources[i].Play();
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Changes only the BgmMenu source, using the same divisor as PlaySound, so other sounds pick
    /// up a new setting the next time they play.
    /// </summary>
    public void SetVolume(float setting)
    {       
        if (audioSources != null && soundIds != null)
        {
            for (int i = 0; i < soundIds.Length; i++)
            {
                if (soundIds[i] == SoundIds.BgmMenu)
                {
                    if (i < audioSources.Length)
                    {
                        audioSources[i].volume = setting/fullVolumeSetting;
                        break;
                    }
                }
            }
        }
    }
}
