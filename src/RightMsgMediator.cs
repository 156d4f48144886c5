/*
 * Keeps a status line on a TextMesh. It shows the line and bet summary while spinning or in the
 * free game, a game-end message after a base-game result, and nothing while wins are shown. The
 * texts are built from the game's language and its line and bet indexes, and initObjData sets the
 * first message from the recovery state or the current state.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class RightMsgMediator : CommonMediator
{
    //Dll Injection
    private TextMesh txt;

    [Inject]
    public RightMsgView view { get; set; }

    [Inject]
    public ILineData lData { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IGameData game { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    //Interface Methods
    public override void OnRegister()
    {
        txt = view.GetComponent<TextMesh>();
        Listen(true);
        initObjData();
    }

    public override void OnRemove()
    {
        Listen(false);
        txt = null;
    }


    //Mine Methods       
    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);

        // SPIN and CHANGE_BET both rebuild the summary, so a bet change shows at once.
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, showSpinMsg);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.NOT_WIN, gameEnd);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE, showLinesWin);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_BET, showSpinMsg);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, gameEnd);
    }

    private void showSpinMsg()
    {
        txt.text = getSpinMsgByLanguage();
    }

    private void gameEnd()
    {
        // Outside the base game, NOT_WIN and TAKE_WIN clear the line instead of showing the
        // game-end text.
        if(state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            txt.text = getGameEndByLanguage();
        }
        else
        {
            txt.text = string.Empty;
        }
    }

    private void showLinesWin()
    {
        txt.text = string.Empty;
    }

    private void initObjData()
    {
        //Recovery Mode
        if (recoveryState.needRecovery)
        {
            // In recovery, only idle and reel-rolling saves show the summary; other saved states
            // leave the text as it was.
            if (recoveryState.currentState == (int)GamesEvent.GameStates.GAME_IDLE)
            {
                txt.text = getSpinMsgByLanguage();
            }
            else if (recoveryState.currentState == (int)GamesEvent.GameStates.REEL_ROLLING)
            {
                txt.text = getSpinMsgByLanguage();
            }
        }
        else
        {
            // Without recovery, the summary shows only while the reels roll or in the free game.
            if (state.currentState == GamesEvent.GameStates.REEL_ROLLING)
            {
                txt.text = getSpinMsgByLanguage();
            }
            else if (state.currentState == GamesEvent.GameStates.FREE_GAME)
            {
                txt.text = getSpinMsgByLanguage();
            }
        }
    }

    private string getSpinMsgByLanguage()
    {
        // Only "tw" selects the Chinese text; any other language code gets English.
        if (game.language.Equals("tw"))
        {
            return "玩" + game.lineList[game.lineIndex] + "分 X " + game.betList[game.betIndex];
        }
        else
        {
            // With lineList[lineIndex] 9 and betList[betIndex] 5, this reads "Play 9 points X 5".
            return "Play " + game.lineList[game.lineIndex] + " points X " + game.betList[game.betIndex];
        }
    }

    private string getGameEndByLanguage()
    {
        if (game.language.Equals("tw"))
        {
            return "遊戲結束";
        }
        else
        {
            return "Game End";
        }
    }
}
