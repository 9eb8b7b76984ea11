/*
 * Pools AudioSource components on this GameObject so clips can be played without adding a new
 * component for each sound. play takes a source from _pool, or adds a new one when the pool is
 * empty, and moves it into _used. Each frame, Update returns finished sources to _pool. Every
 * source ever created also stays in _maps under a generated name, which stopAllSound and stop use
 * to find it. The static isEnableSound flag is shared by all instances, and play does nothing
 * while it is off.
 */
using System.Collections.Generic;
using renrivel;
using UnityEngine;
using UnityEngine.Audio;

public class AudioSourceManager : MonoBehaviour {
	[SerializeField]
	public AudioMixerGroup defaultAudioMixerGroup;
	private LinkedList<AudioSource> _pool = new LinkedList<AudioSource>();
	private LinkedList<AudioSource> _used = new LinkedList<AudioSource>();
	/// <summary>
	/// Holds every source this manager created, including pooled ones, keyed by
	/// generateAudioSourceName; entries are never removed.
	/// </summary>
	private Dictionary<string, AudioSource> _maps = new Dictionary<string, AudioSource>();
	
	#region othername
	public int audioId {get; private set;}
	public string othername{get; private set;}
	
	string generateAudioSourceName() {
		// Uses audioId before incrementing it, so the first source of the first manager is named
		// "AudioSourceManager0_0".
		return othername + "_" + (audioId++).ToString();
	}
	
	/// <summary>
	/// Static, so each manager created in the process gets a distinct prefix in creation order.
	/// </summary>
	private static int audioSourceManagerId = 0;
	static string generateAudioSourceManagerName() {
		return "AudioSourceManager" + (audioSourceManagerId++);
	}
	#endregion
	
	private void Awake() {
		othername = generateAudioSourceManagerName();

		// A missing key defaults to 1, so sound starts enabled.
		isEnableSound = PlayerPrefs.GetInt("SOUND_TOGGLE" , 1) == 1;
	}

	public static bool isEnableSound = false;

	public static void ToggleSound(){
		isEnableSound = !isEnableSound;
		PlayerPrefs.SetInt("SOUND_TOGGLE" , isEnableSound?1:0);

		// The flag is already updated here, so the click sound plays only when sound is being
		// switched on.
		if(isEnableSound){
			UISoundHandler.GetSingleton().playSound("OnButtonClick");
		}
	}
	
	private void Start () {
	}
	
	// Update is called once per frame

	private void Update () {
		if (_used.Count > 0) {
			LinkedListNode<AudioSource> node = _used.First;
			while (node != null) {
				// Next is captured before reclaiming, because reclaimAudioSource unlinks the node
				// from _used.
				LinkedListNode<AudioSource> next = node.Next;
				if (!node.Value.isPlaying) {
					
					reclaimAudioSource(node);					
				}
				
				node = next;
			}
		}
	}
	
	private AudioSource getAudioSouce() {
		AudioSource tmpAudioSource = null;
		if (_pool.Count > 0) {
			tmpAudioSource = _pool.Last.Value;
			_pool.RemoveLast();
		}
		
		if (tmpAudioSource == null) {
			// New sources are only added to _maps; sources reused from the pool keep their
			// original name.
			tmpAudioSource = gameObject.AddComponent (typeof(AudioSource)) as AudioSource;
			string sourceName = generateAudioSourceName();
			_maps.Add (sourceName, tmpAudioSource);
		}
		return tmpAudioSource;
	}
	private void reclaimAudioSource(LinkedListNode<AudioSource> node) {
		if(node != null){
			node.Value.clip = null;
			_used.Remove(node);
			_pool.AddLast(node.Value);
		}
	}
	public AudioSource play (AudioClip clip, bool loop = false, float pitch = 1.0f, float volume = 1.0f, AudioMixerGroup forceGroup = null) {

		if(!isEnableSound) return null;

		if (clip != null) {
			AudioSource audioSouce = getAudioSouce();
			if(audioSouce != null){
				audioSouce.clip = clip;
				audioSouce.outputAudioMixerGroup = forceGroup == null ? defaultAudioMixerGroup : forceGroup;
				audioSouce.loop = loop;
				audioSouce.pitch = pitch;
				audioSouce.volume = volume;
				audioSouce.Play ();
				_used.AddLast(audioSouce);

				return audioSouce;
			}
		}
		return null;
	}
	public void stopAllSound () {
		foreach (KeyValuePair<string, AudioSource> pair in _maps) {
			AudioSource source = pair.Value;
			if (source != null && source.isPlaying) {
				// A source can be playing but absent from _used only if it was started outside
				// play, so it is left alone.
				LinkedListNode<AudioSource> node = _used.Find(source);
				if (node != null) {
					source.Stop ();
					reclaimAudioSource(node);
				}
			}
		}
	}
	/// <summary>
	/// Returns true only when the named source exists, is playing and is tracked in _used;
	/// otherwise nothing is stopped.
	/// </summary>
	public bool stop (string name) {
		AudioSource source = null;
		_maps.TryGetValue (name, out source);
		if (source != null && source.isPlaying) {
			LinkedListNode<AudioSource> node = _used.Find(source);
			if (node != null) {
				source.Stop();
				reclaimAudioSource(node);
				return true;
			}
		}

		return false;
	}
}
