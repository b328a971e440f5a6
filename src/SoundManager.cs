/*
 * Owns every sound effect and music AudioSource under this object and gates playback on the global
 * config and the player's options. Start binds child AudioSources by reflection to the private
 * fields of the same name, then starts a coroutine that plays random ambient sounds. One-shot
 * methods play a source only when effects are allowed and the source exists. Looping methods also
 * record their source in a music or an effects list even while muted, so the Pause, Stop and
 * Resume groups act on exactly the loops that are meant to be running.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System;
using UniRx;
using System.Collections.Generic;
using System.Reflection;

public class SoundManager : MonoBehaviour
{
    private AudioSource fx_achivement_pop;
    private AudioSource fx_addmore;
    private AudioSource fx_bird;
    private AudioSource fx_bucks;
    private AudioSource fx_button;
    private AudioSource fx_cast_line;
    private AudioSource fx_cast_start;
    private AudioSource fx_coins;
    private AudioSource fx_cicada;
    private AudioSource fx_countdown;
    private AudioSource fx_eagle;
    private AudioSource fx_energy_refill;
    private AudioSource fx_equip;
    private AudioSource fx_failed;
    private AudioSource fx_fireworks;
    private AudioSource fx_frog;
    private AudioSource fx_go_fishing;
    private AudioSource fx_grow_up;
    private AudioSource fx_lake;
    private AudioSource fx_level_up;
    private AudioSource fx_line_break;
    private AudioSource fx_locked;
    private AudioSource fx_menu_popout;
    private AudioSource fx_more_tanks;
    private AudioSource fx_more_xp;
    private AudioSource fx_purchased;
    private AudioSource fx_reel_energy;
    private AudioSource fx_reel_rush;
    private AudioSource fx_reel_rush_full;
    private AudioSource fx_reeling;
    private AudioSource fx_reeling_fast;
    private AudioSource fx_repair;
    private AudioSource fx_sea;
    private AudioSource fx_sea_brease;
    private AudioSource fx_sea_gull;
    private AudioSource fx_splash_big;
    private AudioSource fx_splash_small;
    private AudioSource fx_stamp;
    private AudioSource fx_struggle;
    private AudioSource fx_switch;
    private AudioSource fx_timesup;
    private AudioSource fx_warning;
    private AudioSource fx_win;
    private AudioSource m_action;
    private AudioSource m_startmenu;

    /// <summary>
    /// Set by the pause, stop and disable calls to hold the random ambience; the pool itself is
    /// kept by pause and stop.
    /// </summary>
    private bool pauseSoundRandom;
    /// <summary>
    /// Loops that should be running, whether or not they are audible right now; the Pause, Stop and
    /// Resume methods iterate these lists.
    /// </summary>
    private List<AudioSource> currentLoopMusic = new List<AudioSource>();
    private List<AudioSource> currentLoopFx = new List<AudioSource>();
    private List<AudioSource> soundRandomPools;
    
    static SoundManager instance = null;
    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Falls back to a scene search when Instance is read before Awake has run.
                instance = FindObjectOfType(typeof (SoundManager)) as SoundManager;
            }
            return instance;
        }
    }

    void Awake()
    {
        // Awake overwrites any instance found earlier by the getter.
        instance = this;
    }

    /// <summary>
    /// The add and remove helpers keep each loop list free of duplicates, so a source is acted on
    /// at most once per group call.
    /// </summary>
    void checkAndAddLoopMusic(AudioSource aus)
    {
        if (!currentLoopMusic.Contains(aus))
        {
            currentLoopMusic.Add(aus);
        }
    }
    void checkAndAddLoopFx(AudioSource aus)
    {
        if (!currentLoopFx.Contains(aus))
        {
            currentLoopFx.Add(aus);
        }
    }

    void checkAndRemoveLoopMusic(AudioSource aus)
    {
        if (currentLoopMusic.Contains(aus))
        {
            currentLoopMusic.Remove(aus);
        }
    }
    void checkAndRemoveLoopFx(AudioSource aus)
    {
        if (currentLoopFx.Contains(aus))
        {
            currentLoopFx.Remove(aus);
        }
    }


    void handleAudioSourses()
    {
        // Only active children are found, because GetComponentsInChildren is called without
        // includeInactive.
        this.gameObject.GetComponentsInChildren<AudioSource>().ToList().ForEach(e =>
        {
            if (!Sound.Check(e.name))
            {
                return ;
            }

            // A child name accepted by Sound.Check must exactly match a private instance field of
            // this class for the lookup to find it.
            FieldInfo fieldInfo = GetType().GetField(e.name,BindingFlags.NonPublic|BindingFlags.Instance);
            fieldInfo.SetValue(this,e);
        });
    }
    AudioSource getSoundByName(string name)
    {
        // The name must match a private instance field; the result is null when that field holds
        // no bound source.
        FieldInfo fieldInfo = GetType().GetField(name,BindingFlags.NonPublic|BindingFlags.Instance);
        return fieldInfo.GetValue(this) as AudioSource;
    }

    public void PlaySoundLoopCurrentPlace(bool enable)
    {
        PlaySoundLoop(Player.CurrentPlayer().GetCurrentPlace(),enable);
    }

    public void PlaySoundLoop(Place place,bool enable)
    {
        AudioSource aus = getSoundByName(place.SoundLoop);
        if (!aus)
        {
            return ;
        }
        // The source is recorded or dropped before the mute check, so a loop requested while
        // effects are off is still started later by ResumeFxLoop.
        if (enable)
        {
            checkAndAddLoopFx(aus);
        }else
        {
            checkAndRemoveLoopFx(aus);
        }

        // Only enabling is blocked by the mute, so a disable request always reaches Stop.
        if (!checkPlayFx() && enable )
        {
            return ;
        }

        // Already in the requested state: return, so repeated calls neither restart a playing loop
        // nor stop an idle one.
        if (aus && enable == aus.isPlaying)
        {
            return ;
        }

        if (enable)
        {
            // loop is set on each start so the source repeats whatever its inspector setting was.
            aus.loop = true;
            aus.Play();
        }else
        {
            // Stop rather than Pause, so the next enable starts the loop from its beginning.
            aus.Stop();
        }
    }

    public void PlayPlaySoundRandomLoopCurrentPlace(bool enable)
    {
        PlaySoundRandomLoop(Player.CurrentPlayer().GetCurrentPlace(),enable);
    }
    public void PlaySoundRandomLoop(Place place, bool enable)
    {
        // While effects are off an enable request returns before the pool is rebuilt, leaving the
        // previous pool and pause flag as they were.
        if (!checkPlayFx() && enable)
        {
            return;
        }

        if (enable)
        {
            pauseSoundRandom = false;
            // place.SoundRandom is split on commas into field names; a name whose field holds no
            // source leaves a null entry that handleRandomLoop skips.
            soundRandomPools = place.SoundRandom.Split(',').Select(e => 
            {
                return getSoundByName(e);
            }).ToList();
        }
        else
        {
            pauseSoundRandom = true;
            // Emptied so that ResumeFxLoop does not bring back an ambience switched off here.
            soundRandomPools = null;
        }
    }

    IEnumerator handleRandomLoop()
    {
        // The loop never ends; it only idles while pauseSoundRandom is set or the pool is null or
        // empty.
        while(true)
        {
            // The integer Range excludes its upper bound, so the wait is a whole number of seconds
            // from 5 to 19.
            yield return new WaitForSeconds(UnityEngine.Random.Range(5,20));
            if (soundRandomPools != null && soundRandomPools.Count >= 1 && !pauseSoundRandom)
            {
                // Every index from 0 to Count-1 can be picked, for the same exclusive-bound
                // reason.
                AudioSource aus = soundRandomPools[UnityEngine.Random.Range(0,soundRandomPools.Count)];
                if (aus)
                {
                    aus.Play();
                }                
            }
        }
    }

    // Use this for initialization
    void Start ()
    {
        handleAudioSourses();
        MainThreadDispatcher.StartCoroutine(handleRandomLoop());
    }

    void OnDestroy()
    {
    }

    bool checkPlayFx()
    {
        // Effects play only when the global CloseFx switch is off and the player's OpenSoundFX
        // option is on; checkPlayMusic applies the same rule to music.
        if (GlobalConfig.Data().CloseFx)
        {
            return false;
        }
        return Options.CurrentOptions().OpenSoundFX;
    }

    bool checkPlayMusic()
    {
        if (GlobalConfig.Data().CloseMusic)
        {
            return false;
        }
        return Options.CurrentOptions().OpenMusic;
    }

    public void PlayBucks()
    {
        // Each one-shot method below follows this shape: skip when effects are off or the source
        // was never bound, otherwise Play, which restarts a clip that is already playing.
        if (!checkPlayFx() || !fx_bucks)
        {
            return ;
        }
        fx_bucks.Play();
    }

    public void PlayCoins()
    {
        if (!checkPlayFx() || !fx_coins)
        {
            return ;
        }
        fx_coins.Play();
    }

    public void PlayButton()
    {
        if (!checkPlayFx() || !fx_button)
        {
            return ;
        }
        fx_button.Play();
    }

    public void PlayMenuPopout()
    {
        if (!checkPlayFx() || !fx_menu_popout)
        {
            return ;
        }
        fx_menu_popout.Play();
    }

    public void PlaySwitch()
    {
        if (!checkPlayFx() || !fx_switch)
        {
            return ;
        }
        fx_switch.Play();
    }

    public void PlayFishGrowUp()
    {
        if (!checkPlayFx() || !fx_grow_up)
        {
            return ;
        }
        fx_grow_up.Play();
    }

    public void PlayGetMoreXp()
    {
        if (!checkPlayFx() || !fx_more_xp)
        {
            return ;
        }
        fx_more_xp.Play();
    }

    public void PlayGetMoreTanks()
    {
        if (!checkPlayFx() || !fx_more_tanks)
        {
            return ;
        }
        fx_more_tanks.Play();
    }

    public void PlayEnergyRefill()
    {
        if (!checkPlayFx() || !fx_energy_refill)
        {
            return ;
        }
        fx_energy_refill.Play();
    }

    public void PlayGoFishing()
    {
        if (!checkPlayFx() || !fx_go_fishing)
        {
            return ;
        }
        fx_go_fishing.Play();
    }

    public void PlayCast()
    {
        if (!checkPlayFx())
        {
            return ;
        }
        // A coroutine on this component chains the line sound after the start sound.
        StartCoroutine(handlePlayCast());
    }

    IEnumerator handlePlayCast()
    {
        if (fx_cast_start)
        {
            fx_cast_start.Play();
        }

        if (fx_cast_start)
        {
            // Waits the full length of the start clip; without fx_cast_start the line sound plays
            // at once.
            yield return new WaitForSeconds(fx_cast_start.clip.length);
        }

        if (fx_cast_line)
        {
            fx_cast_line.Play();
        }
    }

    public void PlayReeling(bool enable)
    {
        // PlayReeling, PlayReelingFast, PlayStruggle and PlayReelRush repeat the PlaySoundLoop
        // pattern, each for one fixed source.
        var aus = fx_reeling;
        if (!fx_reeling)
        {
            return ;
        }

        if (enable)
        {
            checkAndAddLoopFx(aus);
        }else
        {
            checkAndRemoveLoopFx(aus);
        }

        if (!checkPlayFx() && enable)
        {
            return ;
        }

        if (aus && enable == aus.isPlaying)
        {
            return ;
        }

        if (enable)
        {
            aus.loop = true;
            aus.Play();
        }else
        {
            aus.Stop();
        }
    }

    public void PlayReelingFast(bool enable)
    {
        var aus = fx_reeling_fast;
        if (!fx_reeling_fast)
        {
            return ;
        }
        if (enable)
        {
            checkAndAddLoopFx(aus);
        }else
        {
            checkAndRemoveLoopFx(aus);
        }
        if (!checkPlayFx() && enable)
        {
            return ;
        }

        if (aus && enable == aus.isPlaying)
        {
            return ;
        }

        if (enable)
        {
            aus.loop = true;
            aus.Play();
        }else
        {
            aus.Stop();
        }
    }

    public void PlayReelEnergy()
    {
        if (!checkPlayFx() || !fx_reel_energy)
        {
            return ;
        }
        fx_reel_energy.Play();
    }

    public void PlaySplashSmall()
    {
        if (!checkPlayFx() || !fx_splash_small)
        {
            return ;
        }
        fx_splash_small.Play();
    }

    public void PlaySplashBig()
    {
        if (!checkPlayFx() || !fx_splash_big)
        {
            return ;
        }
        fx_splash_big.Play();
    }

    public void PlayWin()
    {
        if (!checkPlayFx() || !fx_win)
        {
            return ;
        }
        fx_win.Play();
    }

    public void PlayFailed()
    {
        if (!checkPlayFx() || !fx_failed)
        {
            return ;
        }
        fx_failed.Play();
    }

    public void PlayLineBreak()
    {
        if (!checkPlayFx() || !fx_line_break)
        {
            return ;
        }
        fx_line_break.Play();
    }

    public void PlayReelRushFull()
    {
        if (!checkPlayFx() || !fx_reel_rush_full)
        {
            return ;
        }
        fx_reel_rush_full.Play();
    }

    public void PlayCountDown()
    {
        if (!checkPlayFx() || !fx_countdown)
        {
            return ;
        }
        fx_countdown.Play();
    }
    public void PlayTimesUp()
    {
        if (!checkPlayFx() || !fx_timesup)
        {
            return ;
        }
        fx_timesup.Play();
    }
    public void PlayLocked()
    {
        if (!checkPlayFx() || !fx_locked)
        {
            return ;
        }
        fx_locked.Play();
    }

    public void PlayEquip()
    {
        if (!checkPlayFx() || !fx_equip)
        {
            return ;
        }
        fx_equip.Play();
    }
    public void PlayRepair()
    {
        if (!checkPlayFx() || !fx_repair)
        {
            return ;
        }
        fx_repair.Play();
    }
    public void PlayAddMore()
    {
        if (!checkPlayFx() || !fx_addmore)
        {
            return ;
        }
        fx_addmore.Play();
    }
    public void PlayPurchased()
    {
        if (!checkPlayFx() || !fx_purchased)
        {
            return ;
        }
        fx_purchased.Play();
        
    }
    public void PlayAchivementPop()
    {
        if (!checkPlayFx() || !fx_achivement_pop)
        {
            return ;
        }
        fx_achivement_pop.Play();
    }
    public void PlayLevelUp()
    {
        if (!checkPlayFx() || !fx_level_up)
        {
            return ;
        }
        fx_level_up.Play();
    }
    /// <summary>
    /// Called from EffectManager.PlayFireworks alongside the particle burst.
    /// </summary>
    public void PlayFireWorks()
    {
        if (!checkPlayFx() || !fx_fireworks)
        {
            return ;
        }
        fx_fireworks.Play();
    }

    public void PlayStamp()
    {
        if (!checkPlayFx() || !fx_stamp)
        {
            return ;
        }
        fx_stamp.Play();
    }

    public void PlayStruggle(bool enable)
    {
        var aus = fx_struggle;
        if (!fx_struggle)
        {
            return ;
        }
        if (enable)
        {
            checkAndAddLoopFx(aus);
        }else
        {
            checkAndRemoveLoopFx(aus);
        }

        if (!checkPlayFx() && enable)
        {
            return ;
        }

        if (aus && enable == aus.isPlaying)
        {
            return ;
        }

        if (enable)
        {
            aus.loop = true;
            aus.Play();
        }else
        {
            aus.Stop();
        }
    }
    public void PlayWarning()
    {
        if (!checkPlayFx() || !fx_warning)
        {
            return ;
        }
        fx_warning.Play();
    }
    public void PlayReelRush(bool enable)
    {
        var aus = fx_reel_rush;
        if (!aus)
        {
            return ;
        }
        if (enable)
        {
            checkAndAddLoopFx(aus);
        }else
        {
            checkAndRemoveLoopFx(aus);
        }
        if (!checkPlayFx() && enable)
        {
            return ;
        }

        if (aus && enable == aus.isPlaying)
        {
            return ;
        }

        if (enable)
        {
            aus.loop = true;
            aus.Play();
        }else
        {
            aus.Stop();
        }
    }
    public void PlayActionMusic(bool enable)
    {
        if (!m_action)
        {
            return ;
        }
        // Music loops use the music list and checkPlayMusic, so ResumeMusicLoop can start this
        // track once music is allowed again.
        if (enable)
        {
            checkAndAddLoopMusic(m_action);
        }else
        {
            checkAndRemoveLoopMusic(m_action);
        }
        if (!checkPlayMusic() && enable)
        {
            return ;
        }
        if (m_action && enable == m_action.isPlaying)
        {
            return ;
        }
        if (enable)
        {
            m_action.loop = true;
            m_action.Play();
        }else
        {
            m_action.Stop();
        }
    }
    /// <summary>
    /// Works like PlayActionMusic; both tracks can sit in the music list at once, and
    /// ResumeMusicLoop would start both.
    /// </summary>
    public void PlayStartMenuMusic(bool enable)
    {
        if (!m_startmenu)
        {
            return ;
        }
        if (enable)
        {
            checkAndAddLoopMusic(m_startmenu);
        }else
        {
            checkAndRemoveLoopMusic(m_startmenu);
        }
        if (!checkPlayMusic()  && enable)
        {
            return ;
        }
        if (m_startmenu && enable == m_startmenu.isPlaying)
        {
            return ;
        }
        if (enable)
        {
            m_startmenu.loop = true;
            m_startmenu.Play();
        }else
        {
            m_startmenu.Stop();
        }
    }

    public void PauseFxLoop()
    {
        // Pause rather than Stop; the random ambience is held by the flag, and the list is kept
        // for ResumeFxLoop.
        currentLoopFx.ForEach(e => 
        { if (e && e.isPlaying) { e.Pause(); } });
        pauseSoundRandom = true;
    }
    public void StopFxLoop()
    {
        // Stop leaves the list intact, so a later ResumeFxLoop plays these loops again.
        currentLoopFx.ForEach(e => 
        { if (e && e.isPlaying) { e.Stop(); } });
        pauseSoundRandom = true;
    }
    public void ResumeFxLoop()
    {
        // While effects are off nothing resumes and the random ambience stays held.
        if (!checkPlayFx())
        {
            return ;
        }
        currentLoopFx.ForEach(e => 
        { if (e && !e.isPlaying) { e.Play(); } });
        pauseSoundRandom = false;
    }



    public void PauseMusicLoop()
    {
        // Music pausing ignores the mute setting, and music has no random ambience to hold.
        currentLoopMusic.ForEach(e => 
        { if (e && e.isPlaying) { e.Pause(); } });
    }
    public void StopMusicLoop()
    {
        currentLoopMusic.ForEach(e => 
        { if (e && e.isPlaying) { e.Stop(); } });
    }
    public void ResumeMusicLoop()
    {
        if (!checkPlayMusic())
        {
            return ;
        }
        currentLoopMusic.ForEach(e => 
        { if (e && !e.isPlaying) { e.Play(); } });
    }

    public void PauseLoop()
    {
        // Each half of the combined calls applies its own rule; ResumeLoop checks the effects and
        // music settings separately.
        PauseFxLoop();
        PauseMusicLoop();
    }
    public void StopLoop()
    {
        // Stops both groups without clearing either list, so ResumeLoop can start them again.
        StopFxLoop();
        StopMusicLoop();
    }
    public void ResumeLoop()
    {
        ResumeFxLoop();
        ResumeMusicLoop();
    }
}
