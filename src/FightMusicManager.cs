/*
 * Plays sound effects and looping background music through a fixed pool of AudioSource objects
 * parented under the GameLoader object. Init must run first: it creates the background source and
 * max effect sources, queues the effect sources as free and hooks Update into the game loop. Play
 * takes a free source, fires the clip with PlayOneShot and marks the source busy. Each frame,
 * Update returns finished sources to the free queue and restarts background music that stopped
 * while its clip is still set. Clips are cached by bundle path, and the two switches mute by
 * volume.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;

public class FightMusicManager :Singleton<FightMusicManager>
{
    /// <summary>
    /// Holds every effect source, free or busy, and is used only to set volume for the sound
    /// switch.
    /// </summary>
    private List<AudioSource> audioSourcesList = new List<AudioSource>();
    /// <summary>
    /// Play moves a source from freeSources into this list, and FreeBusySources moves it back once
    /// it stops playing.
    /// </summary>
    private List<AudioSource> busySources = new List<AudioSource>();
    private Queue<AudioSource> freeSources = new Queue<AudioSource>();
    private AudioSource bgmSource;
    private List<string> bundlesList = new List<string>();
    private Dictionary<string, AudioClip> clipDict = new Dictionary<string, AudioClip>();
    private AudioSource tempSource;
    private bool bgmSwitch = true;
    private bool soundSwitch = true;

    public void Init(int max = 5)
    {
        // A second Init returns early, so the first call fixes the pool size and Update is hooked
        // only once.
        if (bgmSource != null)
        {
            return;
        }
        var gameLoader = GameObject.Find("GameLoader");
        var bgmSourceGo = new GameObject("BgmAudioSource");
        bgmSourceGo.transform.parent = gameLoader.transform;
        bgmSource = bgmSourceGo.AddComponent<AudioSource>();
        bgmSource.volume = 0.8f;

        audioSourcesList = new List<AudioSource>();
        // With the default of 5 this creates AudioSource1 to AudioSource5. While five effects are
        // still playing, a sixth Play finds no free source and plays nothing.
        for (var i = 1; i <= max; i++)
        {
            var go = new GameObject(string.Format("AudioSource{0}", i));
            go.transform.parent = gameLoader.transform;
            var audioSource = go.AddComponent<AudioSource>();
            audioSourcesList.Add(audioSource);
            freeSources.Enqueue(audioSource);
        }
        
        GameLoop.onUpdate += Update;
    }

    public void Play(string bundlePath)
    {
        // With the sound switch off no new sound starts. Sounds already playing continue, silenced
        // only by the volume that SetSoundSwitch sets.
        if (!soundSwitch) return;
        AudioClip clip = null;
        if (clipDict.ContainsKey(bundlePath))
        {
            clip = clipDict[bundlePath];
        }
        else
        {
            clip = LoadClip(bundlePath);
            // A null load result is cached as well, so later calls for that path skip loading and
            // play nothing.
            clipDict.Add(bundlePath, clip);
        }
        

        if (clip != null)
        {
            tempSource = GetFreeAudioSource();
            if (tempSource != null)
            {
                // The clip is also assigned so that GetIsPlaying can match busy sources by clip
                // name.
                tempSource.PlayOneShot(clip); tempSource.clip = clip;
                busySources.Add(tempSource);
            }
        }
    }

    public void PlayBgm(string bundlePath)
    {
        AudioClip clip = null;
        if (clipDict.ContainsKey(bundlePath))
        {
            clip = clipDict[bundlePath];
        }
        else
        {
            clip = LoadClip(bundlePath);
            clipDict.Add(bundlePath, clip);
        }
        // Setting clip and loop also arms Update, which plays the music again whenever it is not
        // playing.
        if (clip != null && bgmSource != null)
        {
            bgmSource.clip = clip;
            bgmSource.loop = true;
            bgmSource.Play();
        }
    }

    public void StopBgm()
    {
        if (bgmSource != null)
        {
            bgmSource.Stop();
            // Update restarts any music whose clip is still set, so the clip goes too.
            bgmSource.clip = null;
        }
    }



    //声音所在Bundle包
    public void LoadAudioBundle(string bundleName)
    {
        // Records loaded bundle names so each bundle is loaded once, and unloading acts only on
        // names recorded here.
        if (bundlesList.IndexOf(bundleName) == -1)
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName)));
            bundlesList.Add(bundleName);
        }
    }

    public void UnloadAudioBundle(string bundleName)
    {
        if (bundlesList.IndexOf(bundleName) != -1)
        {
            APP.ABResources.UnloadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName)));
            bundlesList.Remove(bundleName);
        }
    }

    public AudioClip LoadClip(string bundlePath)
    {
        var audioClip = GameObjectHelper.GetAudioClipInABPaths(StringHelper.GetSplitAB(bundlePath), StringHelper.StringToSplit(bundlePath));
        if (audioClip == null)
        { 
            UnityEngine.Debug.LogError("LoadClip " + bundlePath + "  为空");
        }

        return audioClip;
    }

    private AudioSource GetFreeAudioSource()
    {
        if (freeSources.Count > 0)
            return freeSources.Dequeue();
        return null;
    }

    private void Update()
    {
        // This method is hooked only by Init, which creates bgmSource first, so the field is set
        // whenever this runs.
        if (bgmSource.clip != null && !bgmSource.isPlaying)
        {
            bgmSource.Play();
        }
        FreeBusySources();
    }

    private void FreeBusySources()
    {
        for (var i = 0; i < busySources.Count; i++)
        {
            // Stepping i back after RemoveAt keeps the next element, which shifts into slot i,
            // from being skipped.
            if (!busySources[i].isPlaying)
            {
                freeSources.Enqueue(busySources[i]);
                // Clearing the clip keeps GetIsPlaying from counting a finished sound.
                busySources[i].clip = null;
                busySources.RemoveAt(i);
                i--;
            }
        }
    }

    public int GetIsPlaying(string clipName)
    {
        int count = 0;
        for (int i = 0; i < busySources.Count; i++)
        {
            // Matches by substring, so "hit" also counts sources playing "hit_big". Finished
            // sources that have not been reclaimed in this frame's Update still count.
            if (busySources[i].clip.name.Contains(clipName))
                count++;
        }
        return count;
    }

    public void SetBgmSwitch(bool isOn)
    {
        bgmSwitch = isOn;
        // Muting is by volume only: the music keeps playing at 0, and switching back on restores
        // the 0.8 that Init set.
        if (bgmSwitch == true)
            bgmSource.volume = 0.8f;
        else
            bgmSource.volume = 0;
    }

    public void SetSoundSwitch(bool isOn)
    {
        soundSwitch = isOn;
        // Unlike the bgm switch, turning sound off also makes Play skip new sounds.
        if (soundSwitch == true)
        {
            for (int i = 0; i < audioSourcesList.Count; i++)
            {
                audioSourcesList[i].volume = 1;
            }
        }
        else
        {
            for (int i = 0; i < audioSourcesList.Count; i++)
            {
                audioSourcesList[i].volume = 0;
            }
        }
    }

}
