/*
 * Plays FMOD Studio events for one scene-wide manager, building each event path by putting
 * "event:/" before the clip's Path. One-shot effects, looped effects and a single music track are
 * handled by type. Loops are tracked in _currentEffects and music in _currentMusic, and the
 * type-based overloads walk those records and call the per-clip overloads. The per-clip overloads
 * act on every live instance of the event, found through its event description.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

    protected const string _FMOD_PATH_PREFIX = "event:/";
    protected const string _UNITY_PATH_PREFIX = "Unity Sound/";

    protected SoundClip _currentMusic;
    protected List<SoundClip> _currentEffects;

    /// <summary>
    /// Holds one parameter name and value per clip. Keys compare by reference, since SoundClip does
    /// not override equality, and a later SetSoundParameter for the same clip replaces the pair.
    /// </summary>
    protected Dictionary<SoundClip, KeyValuePair<string, float>> _effectParameters;	// < SoundClip, < ParameterName, ParameterValue > >

    static SoundManager _instance;
    public static SoundManager Instance
    {
        get
        {
            // Caches the first SoundManager found in the scene; while none exists this yields null
            // and searches again on every access.
            _instance = _instance == null ? FindObjectOfType(typeof(SoundManager)) as SoundManager : _instance;
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        _currentEffects = new List<SoundClip>();
        _currentMusic = null;

        _effectParameters = new Dictionary<SoundClip, KeyValuePair<string, float>>();

        // Camera.main is null when no camera is tagged MainCamera, and this line then throws.
        Camera.main.gameObject.AddComponent(typeof(FMOD_Listener));
    }
    
    public void Mute()
    {
        FMOD.Studio.Bus masterBus;

        // In FMOD Studio "bus:/" is the master bus, and the mute is applied only when the lookup
        // returns OK. This is separate from the stored setting read by IsMuted.
        if (FMODUnity.RuntimeManager.StudioSystem.getBus("bus:/", out masterBus) == FMOD.RESULT.OK)
            masterBus.setMute(true);
    }

    public void Unmute()
    {
        FMOD.Studio.Bus masterBus;

        if (FMODUnity.RuntimeManager.StudioSystem.getBus("bus:/", out masterBus) == FMOD.RESULT.OK)
            masterBus.setMute(false);
    }

    public FMOD.Studio.EventInstance Play(SoundClip sound, ESOUND_TYPE type = ESOUND_TYPE.FX)
    {
        // With the stored setting muted, one-shot and looped effects return null without creating
        // an instance, while music still plays.
        if (IsMuted() && type != ESOUND_TYPE.MUSIC) return null;

        if (type == ESOUND_TYPE.FX)
        {
            FMOD.Studio.EventInstance soundInstance = FMODUnity.RuntimeManager.CreateInstance(_FMOD_PATH_PREFIX + sound.Path);

            // Applies the one parameter stored for this clip, if any, before the event starts.
            if (_effectParameters.ContainsKey(sound))
                soundInstance.setParameterValue(_effectParameters[sound].Key, _effectParameters[sound].Value);

            soundInstance.start();
            // Release lets FMOD free the instance once it stops; one-shots are not tracked, so the
            // type-based overloads skip them.
            soundInstance.release();

            return soundInstance;
        }
        else if (type == ESOUND_TYPE.FX_LOOP)
        {
            int index = _currentEffects.IndexOf(sound);

            // A clip already tracked only gets its Count raised, and no second instance is made.
            // For example, starting from Count 0, a third Play of a running loop leaves Count at
            // 2.
            if (index > -1)
            {
                _currentEffects[index].Count++;
                return null;
            }

            _currentEffects.Add(sound);

            FMOD.Studio.EventInstance soundInstance = FMODUnity.RuntimeManager.CreateInstance(_FMOD_PATH_PREFIX + sound.Path);

            soundInstance.start();
            soundInstance.setPaused(IsMuted());

            return soundInstance;
        }
        else if (type == ESOUND_TYPE.MUSIC)
        {
            // Only one music clip is kept: the previous track's instances are stopped and released
            // and _currentMusic is cleared before the new one starts.
            UnloadSound(type);

            FMOD.Studio.EventInstance soundInstance = FMODUnity.RuntimeManager.CreateInstance(_FMOD_PATH_PREFIX + sound.Path);

            soundInstance.start();

            _currentMusic = sound;

            return soundInstance;
        }

        return null;
    }

    public void Pause(ESOUND_TYPE type = ESOUND_TYPE.EVERYTHING)
    {
        if ((type & ESOUND_TYPE.FX) == ESOUND_TYPE.FX)
        {
            // Pausing is not gated by IsMuted, unlike Resume.
            for (int i = 0; i < _currentEffects.Count; i++)
                Pause(_currentEffects[i]);
        }

        if ((type & ESOUND_TYPE.MUSIC) == ESOUND_TYPE.MUSIC && _currentMusic != null)
            Pause(_currentMusic);
    }

    public void Pause(SoundClip sound)
    {
        // Acts on every live instance of the event, including ones not started here. For a clip
        // with several paths, Path picks one at random, so the event reached can differ between
        // calls.
        FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + sound.Path);
        FMOD.Studio.EventInstance[] instances;
        description.getInstanceList(out instances);

        for (int i = 0; i < instances.Length; i++)
        {
            instances[i].setPaused(true);
        }
    }

    public void Resume(ESOUND_TYPE type = ESOUND_TYPE.EVERYTHING)
    {
        // While muted nothing is resumed, so paused sounds stay paused.
        if ((type & ESOUND_TYPE.FX) == ESOUND_TYPE.FX && !IsMuted())
        {
            for (int i = 0; i < _currentEffects.Count; i++)
                Resume(_currentEffects[i]);
        }

        if ((type & ESOUND_TYPE.MUSIC) == ESOUND_TYPE.MUSIC && !IsMuted() && _currentMusic != null)
            Resume(_currentMusic);
    }

    public void Resume(SoundClip sound)
    {
        if (IsMuted()) return;

        FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + sound.Path);
        FMOD.Studio.EventInstance[] instances;
        description.getInstanceList(out instances);

        for (int i = 0; i < instances.Length; i++)
        {
            instances[i].setPaused(false);
        }
    }

    public void Stop(ESOUND_TYPE type = ESOUND_TYPE.EVERYTHING)
    {
        if ((type & ESOUND_TYPE.FX) == ESOUND_TYPE.FX)
        {
            // Runs backwards because Stop(SoundClip) removes each clip from the list, which would
            // shift later indices in a forward loop.
            for (int i = _currentEffects.Count - 1; i >= 0; i--)
                Stop(_currentEffects[i]);
        }

        if ((type & ESOUND_TYPE.MUSIC) == ESOUND_TYPE.MUSIC && _currentMusic != null)
            Stop(_currentMusic);
    }

    public void Stop(SoundClip sound, bool stopAll = true)
    {
        int index = _currentEffects.IndexOf(sound);

        // For example, after two FX_LOOP plays Count is 1: the first Stop(sound, false) drops it
        // to 0 and returns, and the second removes the clip and stops its instances.
        if (index > -1)
        {
            // With stopAll false, a shared loop is only decremented while Count is above 0.
            // Otherwise Count resets to 0, the loop leaves the list and every instance stops.
            if (_currentEffects[index].Count > 0 && !stopAll)
            {
                _currentEffects[index].Count--;
                return;
            }
            else
            {
                _currentEffects[index].Count = 0;
                _currentEffects.RemoveAt(index);
            }
        }

        // A clip not tracked as a loop, such as the music or a one-shot, skips the counting above
        // and has all its instances stopped.
        FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + sound.Path);
        FMOD.Studio.EventInstance[] instances;
        description.getInstanceList(out instances);

        for (int i = 0; i < instances.Length; i++)
        {
            instances[i].stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            instances[i].setPaused(true);
        }
    }

    public void UnloadSound(ESOUND_TYPE type = ESOUND_TYPE.EVERYTHING)
    {
        if ((type & ESOUND_TYPE.FX) == ESOUND_TYPE.FX)
        {
            // Iterates a copy because UnloadSound(SoundClip) removes entries from _currentEffects
            // while this loop runs.
            SoundClip[] soundsToUnload = _currentEffects.ToArray();

            for (int i = 0; i < soundsToUnload.Length; i++)
                UnloadSound(soundsToUnload[i]);

            _currentEffects.Clear();
        }

        if ((type & ESOUND_TYPE.MUSIC) == ESOUND_TYPE.MUSIC && _currentMusic != null)
        {
            UnloadSound(_currentMusic);
            _currentMusic = null;
        }
    }

    public void UnloadSound(SoundClip sound)
    {
        // Unlike Stop, this ignores Count and always removes a tracked clip, then stops and
        // releases every instance instead of leaving them paused.
        int index = _currentEffects.IndexOf(sound);

        if (index > -1)
        {
            _currentEffects[index].Count = 0;
            _currentEffects.RemoveAt(index);
        }

        FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + sound.Path);
        FMOD.Studio.EventInstance[] instances;
        description.getInstanceList(out instances);

        for (int i = 0; i < instances.Length; i++)
        {
            instances[i].stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            instances[i].release();
        }
    }

    public void SetVolume(float volume, ESOUND_TYPE type = ESOUND_TYPE.EVERYTHING)
    {
        if ((type & ESOUND_TYPE.FX) == ESOUND_TYPE.FX)
        {
            for (int i = 0; i < _currentEffects.Count; i++)
                SetVolume(_currentEffects[i], volume);
        }

        if ((type & ESOUND_TYPE.MUSIC) == ESOUND_TYPE.MUSIC && _currentMusic != null)
            SetVolume(_currentMusic, volume);
    }

    public void SetVolume(SoundClip sound, float volume)
    {
        // Negative volumes are clamped to 0; no upper limit is applied.
        volume = volume < 0 ? 0 : volume;
        FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + sound.Path);
        FMOD.Studio.EventInstance[] instances;
        description.getInstanceList(out instances);

        for (int i = 0; i < instances.Length; i++)
        {
            instances[i].setVolume(volume);
        }
    }

    public float GetVolume(SoundClip sound)
    {
        // Returns 1 when the event has no live instance, and otherwise the volume of the first
        // instance only.
        float volume = 1.0f;
        FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + sound.Path);
        FMOD.Studio.EventInstance[] instances;
        description.getInstanceList(out instances);

        if (instances.Length > 0)
            instances[0].getVolume(out volume);

        return volume;
    }

    public void SetSoundParameter(string parameter, float value, ESOUND_TYPE soundType = ESOUND_TYPE.MUSIC, SoundClip clip = null)
    {
        // Uses plain equality rather than flag tests, so only MUSIC or EVERYTHING reach the music
        // branch; the default targets music.
        if ((soundType == ESOUND_TYPE.MUSIC || soundType == ESOUND_TYPE.EVERYTHING) && _currentMusic != null)
        {
            FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + _currentMusic.Path);
            FMOD.Studio.EventInstance[] instances;
            description.getInstanceList(out instances);

            for (int i = 0; i < instances.Length; i++)
            {
                instances[i].setParameterValue(parameter, value);
            }
        }

        if (soundType == ESOUND_TYPE.FX || soundType == ESOUND_TYPE.FX_LOOP || soundType == ESOUND_TYPE.EVERYTHING)
        {
            if (clip == null) return;

            // Stored so that later one-shot plays of this clip apply it at start.
            if (!_effectParameters.ContainsKey(clip))
                _effectParameters.Add(clip, new KeyValuePair<string, float>(parameter, value));
            else
                _effectParameters[clip] = new KeyValuePair<string, float>(parameter, value);

            // Only tracked loops are updated live; other clips keep the stored value for their
            // next play.
            if (!_currentEffects.Contains(clip)) return;

            FMOD.Studio.EventDescription description = FMODUnity.RuntimeManager.GetEventDescription(_FMOD_PATH_PREFIX + clip.Path);
            FMOD.Studio.EventInstance[] instances;
            description.getInstanceList(out instances);

            for (int i = 0; i < instances.Length; i++)
            {
                instances[i].setParameterValue(parameter, value);
            }
        }
    }

    public void FadeSound(bool isFadeOut, float time, ESOUND_TYPE type = ESOUND_TYPE.EVERYTHING, Action callback = null)
    {
        if ((type & ESOUND_TYPE.FX) == ESOUND_TYPE.FX)
        {
            // The same callback goes to every coroutine, so it runs once per faded clip: two loops
            // plus music call it three times.
            for (int i = 0; i < _currentEffects.Count; i++)
                StartCoroutine(FadeCoroutine(_currentEffects[i], isFadeOut, time, callback));
        }

        if ((type & ESOUND_TYPE.MUSIC) == ESOUND_TYPE.MUSIC && _currentMusic != null)
            StartCoroutine(FadeCoroutine(_currentMusic, isFadeOut, time, callback));
    }

    public void FadeSound(SoundClip sound, bool isFadeOut, float time, Action callback = null)
    {
        StartCoroutine(FadeCoroutine(sound, isFadeOut, time, callback));
    }

    protected IEnumerator FadeCoroutine(SoundClip sound, bool isFadeOut, float time, Action callback = null)
    {
        // A null clip ends the coroutine at once, and the callback is not called.
        if (sound == null) yield break;

        float volume = GetVolume(sound);
        // A fade-in climbs from 0 to the clip's default volume. For example, with volume 0.8, time
        // 2 and a fade-out, t is 0.5 at 1 s and SmoothStep gives 0.4.
        float goal = isFadeOut ? 0 : sound.DefaultVolume;
        float start = isFadeOut ? volume : 0;
        float current = 0f;

        volume = start;
        SetVolume(sound, volume);

        // Each pass waits for the end of the frame, then adds that frame's Time.deltaTime.
        // Mathf.SmoothStep clamps its fraction to 0..1, so the last step lands on goal. With time
        // 0 or less the loop never runs and the volume stays at start.
        while (current < time)
        {
            yield return new WaitForEndOfFrame();
            current += Time.deltaTime;
            volume = Mathf.SmoothStep(start, goal, current / time);
            SetVolume(sound, volume);
        }

        SetVolume(sound, volume);
        if (callback != null)
            callback();
    }

    /// <summary>
    /// Treats sound as muted only when a "soundEnabled" key exists and EncryptedPlayerPrefs returns
    /// 0 for it; with no key it is not muted.
    /// </summary>
    static bool IsMuted()
    {
        if (PlayerPrefs.HasKey("soundEnabled"))
        {
            return EncryptedPlayerPrefs.GetInt("soundEnabled") == 0;
        }
        else
            return false;
    }
}
