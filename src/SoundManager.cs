using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// @class SoundManager
/// @brief Plays the game's sounds and the common ones (sound/common).
/// </summary>
public class SoundManager : Singleton<SoundManager> {
	Dictionary<CommonsfxIdx, AudioSource> m_dicCommon = new Dictionary<CommonsfxIdx, AudioSource>();

	public void playAudioSource(AudioSource source, bool isLoop = false) {
		source.loop = isLoop;
		source.Play();
	}

	public void Play(CommonsfxIdx idx, bool isLoop) {
		if(!m_dicCommon.ContainsKey(idx)) {
			AudioSource source = gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load<AudioClip>("sound/common/" + idx);
			m_dicCommon[idx] = source;
		}
		playAudioSource(m_dicCommon[idx], isLoop);
	}
}
