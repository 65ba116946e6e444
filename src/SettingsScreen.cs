/*
 * Loads the saved music and sound volumes into two sliders and their audio mixers when shown, and
 * stores and saves each slider change.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SettingsScreen : MonoBehaviour
{
	[SerializeField] private AudioMixer m_MusicMixer;
	[SerializeField] private AudioMixer m_SoundMixer;

	[SerializeField] private Slider		m_MusicSlider;
	[SerializeField] private Slider		m_SoundSlider;

	void OnEnable()
	{
		// The sliders are filled first, then the mixers are set from the same saved values so the
		// audio matches the shown positions.
		m_MusicSlider.value = PlayerManager.Instance.playerData.musicVolume;
		m_SoundSlider.value = PlayerManager.Instance.playerData.soundVolume;

		SetMusicVolume(PlayerManager.Instance.playerData.musicVolume);
		SetSoundVolume(PlayerManager.Instance.playerData.soundVolume);
	}
		
	void SetSoundVolume(float volume)
	{
		// The value is passed unchanged to the mixer's exposed Volume parameter, so the slider
		// range and the saved value must use that parameter's units.
		m_SoundMixer.SetFloat("Volume", volume);		
	}

	void SetMusicVolume(float volume)
	{
		m_MusicMixer.SetFloat("Volume", volume);		
	}

	public void OnChangeMusicVolume()
	{
		PlayerManager.Instance.playerData.musicVolume = m_MusicSlider.value;
		SetMusicVolume(m_MusicSlider.value);
		PlayerManager.Instance.SaveData();
	}

	public void OnChangeSoundVolume()
	{
		PlayerManager.Instance.playerData.soundVolume = m_SoundSlider.value;
		SetSoundVolume(m_SoundSlider.value);
		PlayerManager.Instance.SaveData();
	}
}
