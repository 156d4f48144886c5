/*
 * Shows the game version as "V" followed by game.gameVersion, written once in OnRegister and never
 * updated; its only listener unhooks itself on the view's ON_DESTROY.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class VersionMsgMediator : CommonMediator
{
    //Dll Injection
    private TextMesh txt;

    [Inject]
    public VersionMsgView view { get; set; }

    [Inject]
    public IGameData game { get; set; }

    //Interface Methods
    public override void OnRegister()
    {
        txt = view.GetComponent<TextMesh>();
        txt.text = "V" + game.gameVersion;
        Listen(true);
    }

    public override void OnRemove()
    {
        Listen(false);
    }

    //Mine Methods       
    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }
}
