/*
 * Plays UI sounds by asset key through the AudioSourceManager required on the same GameObject.
 */
using renrivel;
using UnityEngine;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSourceManager))]
public class UISoundHandler : MonoBehaviourSingleton<UISoundHandler> {

	AudioSourceManager asManager;

	private void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void Awake() {
		asManager = GetComponent<AudioSourceManager>();
	}

	public void StopAllSound(){
		if(asManager != null){
			asManager.stopAllSound();
		}
	}

	public AudioSource playSound(string key , AudioMixerGroup forceGroup = null, bool loop = false){
		// The GameSound preference is checked in addition to AudioSourceManager.isEnableSound;
		// either one can silence playback.
		if(PlayerPrefs.GetInt("GameSound" , 1) != 1) return null;

		Debug.Log("----------- PlaySound:" + key);
		var ac = NBAssetBundleManager.GetSingleton().LoadAsset<AudioClip>(key);
		if(ac != null){
			// Pitch and volume are fixed at 1.
			return asManager.play(ac , loop, 1, 1, forceGroup);
		}else{
			return null;
		}
	}
}
