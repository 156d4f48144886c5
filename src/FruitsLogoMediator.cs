/*
 * Runs the base-game logo screen: it cycles logo sprites from the base-game bundle and plays a
 * rotation of background music on the view's AudioSource. OnRegister loads eleven clips and the
 * logo sprites, then starts two coroutines on the view: the logo loop and audioLoopPlay. OnRemove
 * stops both before dropping the arrays they read. Listen ties OnRemove to the view's ON_DESTROY
 * event and the volume handler to CHANG_VOICE, so teardown follows the view's destruction.
 */
using strange.extensions.mediation.impl;
using System;
using System.Collections;
using UnityEngine;

public class FruitsLogoMediator : LogoMediator
{
    protected AudioSource audio;
    protected AudioClip[] backgroundAudios;
    protected IEnumerator audioLoop;
    private System.Random random;
    private int nowPlayIndex;
    private bool isPlayBG;
    //Interface Methods
    public override void OnRegister() //每次啟動畫面都執行
    {
        // Slot 0 holds the main track and slots 1 to 10 hold the numbered clips
        // basegame_background_0 to _9, so the array needs eleven entries.
        backgroundAudios = new AudioClip[11];
        backgroundAudios[0] = Resources.Load<AudioClip>("Music/basegame/Background");

        for (byte count = 0; count < 10; count++)
        {
            backgroundAudios[count + 1] = Resources.Load<AudioClip>("Music/basegame/basegame_background_" + count);
        }

        logos = new Sprite[game.logoPageCount];
        sp = view.GetComponent<SpriteRenderer>();
        audio = view.GetComponent<AudioSource>();

        Texture2D t2d;
        // Logo textures are named logo_0 up to logo_{logoPageCount-1}, and each becomes a sprite
        // pivoted at its centre.
        for (byte count = 0; count < game.logoPageCount; count++)
        {
            t2d = objs.baseGameBundle.LoadAsset<Texture2D>("logo_" + count);
            logos[count] = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
        }
        t2d = null;
        sp.sprite = logos[0];
        index = 0;

        Listen(true);
        random = new System.Random();
        loop = loopPlay();
        view.StartCoroutine(loop);
        audioLoop = audioLoopPlay();
        view.StartCoroutine(audioLoop);
    }

    public override void OnRemove()
    {
        // The coroutines stop first because both read the arrays and the AudioSource that are
        // nulled below; a step that ran after the nulling would hit a null reference.
        view.StopCoroutine(loop);
        view.StopCoroutine(audioLoop);

        for (byte count = 0; count < logos.Length; count++)
        {
            logos[count] = null;
        }
        for (byte count = 0; count < backgroundAudios.Length; count++)
        {
            backgroundAudios[count] = null;
        }
        backgroundAudios = null;
        audio = null;

        logos = null;
        sp.sprite = null;
        sp = null;
        loop = null;
        audioLoop = null;
        Listen(false);
    }

    protected IEnumerator audioLoopPlay()
    {
        // Next(1, 11) gives one of the numbered clips in slots 1 to 10, never the looped main
        // track in slot 0.
        nowPlayIndex = random.Next(1, 11);
        audio.clip = backgroundAudios[nowPlayIndex];
        audio.loop = false;
        audio.volume = game.voiceLevel;
        audio.Play();
        isPlayBG = true;
        yield return new WaitForSeconds(backgroundAudios[nowPlayIndex].length);

        // isPlayBG makes the clips alternate. It is true after a numbered clip, so the next pass
        // plays the looping main track, and false after the main track, so the next pass plays
        // another numbered clip.
        while (true)
        {
            if (isPlayBG)
            {
                nowPlayIndex = 0;
                audio.clip = backgroundAudios[nowPlayIndex];
                audio.loop = true;
                audio.volume = game.voiceLevel;
                audio.Play();
                isPlayBG = false;
                // Next(1, 3) returns 1 or 2, so the main track runs for one or two full lengths; a
                // 40 s track waits 40 s or 80 s before a numbered clip replaces it.
                yield return new WaitForSeconds(random.Next(1, 3) * backgroundAudios[nowPlayIndex].length);
            }
            else
            {
                nowPlayIndex = random.Next(1, 10);
                audio.clip = backgroundAudios[nowPlayIndex];
                audio.loop = false;
                audio.volume = game.voiceLevel;
                audio.Play();
                isPlayBG = true;
                yield return new WaitForSeconds(backgroundAudios[nowPlayIndex].length);
            }
        }
    }

    //Mine Methods
    protected override void Listen(bool IsListen)
    {
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.CHANG_VOICE, voiceChange);
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.CHANG_LANGUAGE, onChangeLanguage);
    }

    /// <summary>
    /// The volume follows the global level only while the base-game scene is shown; in other scenes
    /// this source keeps its last level until audioLoopPlay sets the volume for its next clip.
    /// </summary>
    protected void voiceChange()
    {
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            audio.volume = game.voiceLevel;
        }
    }
}
