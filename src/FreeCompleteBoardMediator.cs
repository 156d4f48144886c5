using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the free-game complete boards: when the free game completes, shows its total and
/// returns to the base game after a while.
/// </summary>
public abstract class FreeCompleteBoardMediator : CommonMediator
{
    protected BoxCollider2D collider;
    protected AudioSource audio;
    protected SpriteRenderer board, complete, win;
    protected TextMesh winText;
    protected bool canClick = true;
    protected IEnumerator backToBase;

    [Inject]
    public FreeCompleteBoardView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    protected abstract void onClick();

    /// <summary>
    /// The completion parts stay hidden until the free game completes.
    /// </summary>
    protected virtual void initObjData()
    {
        complete.enabled = win.enabled = false;
        winText.text = string.Empty;
    }

    protected void onShowComplete()
    {
        board.enabled = complete.enabled = win.enabled = collider.enabled = true;
        winText.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
        audio.Play();
        canClick = true;
        backToBase = delayBackToBase();
        view.StartCoroutine(backToBase);
    }

    protected IEnumerator delayBackToBase()
    {
        yield return new WaitForSeconds(5f);
        canClick = false;
        dispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME, true);
    }
}
