/*
 * A view that only announces its destruction with ON_DESTROY. FreeTimesTypeJMediator.Listen hooks
 * that event to OnRemove.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class FreeTimesTypeJView : View
{
    //Dll Injection
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    //Interface Methods
    private void OnDestroy()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
    }
}
