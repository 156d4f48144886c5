/*
 * Win-amount display for this game that always loads the base-game scoring clips, whatever the
 * current scene, then finds its sprite, text and audio, subscribes and fills its initial data as
 * PlayerWinMediator does.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class FruitsPlayerWinMediator : PlayerWinMediator
{
    //Interface Methods
    public override void OnRegister()
    {

        scoring = Resources.Load<AudioClip>("Music/basegame/base_scoring");
        scoringEnd = Resources.Load<AudioClip>("Music/basegame/base_scoring_end");

        titleSr = view.GetComponent<SpriteRenderer>();
        win = view.transform.FindChild("txt").GetComponent<TextMesh>();
        audio = view.GetComponent<AudioSource>();

        Listen(true);
        initObjData();

        objs.playerWin = true;
    }
}
