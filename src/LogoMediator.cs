using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the logo mediators: turns the logo pages every few seconds.
/// </summary>
public class LogoMediator : CommonMediator
{
    protected Sprite[] logos;
    protected SpriteRenderer sp;
    protected int index;
    protected IEnumerator loop;

    [Inject]
    public LogoView view { get; set; }

    protected IEnumerator loopPlay()
    {
        while (true)
        {
            yield return new WaitForSeconds(5f);
            index = (index + 1) % logos.Length;
            sp.sprite = logos[index];
        }
    }

    /// <summary>
    /// Shows the pages again from the base-game bundle, whose name follows the language.
    /// </summary>
    protected void onChangeLanguage()
    {
        for (byte count = 0; count < logos.Length; count++)
        {
            Texture2D t2d = objs.baseGameBundle.LoadAsset<Texture2D>("logo_" + count);
            logos[count] = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
        }
        sp.sprite = logos[index];
    }

    protected virtual void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
    }
}
