// Small working replacement of the StrangeIoC framework (not served by any registry): the event
// dispatcher, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.api { }
namespace strange.extensions.pool.api { }

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public interface IEvent
	{
		object type { get; }
		object data { get; }
	}

	public interface IEventDispatcher
	{
		void Dispatch(object eventType);
		void Dispatch(object eventType, object data);
		void UpdateListener(bool toAdd, object evt, Action callback);
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
	public class TmEvent : IEvent
	{
		public object type { get; private set; }
		public object data { get; private set; }
		public TmEvent(object type, object data) { this.type = type; this.data = data; }
	}

	/// <summary>
	/// Calls the commands bound to an event first, then its listeners, each once. Websocket threads
	/// dispatch too, and a listener may be removed while a dispatch runs: it is then not called.
	/// </summary>
	public class EventDispatcher : IEventDispatcher
	{
		private readonly Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();

		public void Dispatch(object eventType)
		{
			Dispatch(eventType, null);
		}

		public void Dispatch(object eventType, object data)
		{
			IEvent evt = new TmEvent(eventType, data);
			List<Delegate> callbacks;
			lock (listeners)
			{
				if (!listeners.TryGetValue(eventType, out callbacks)) return;
				callbacks = callbacks.OrderBy(d => d is Action).ToList();
			}
			foreach (Delegate callback in callbacks)
			{
				lock (listeners)
				{
					if (!listeners[eventType].Contains(callback)) continue;
				}
				if (callback is Action) ((Action)callback)();
				else ((Action<IEvent>)callback)(evt);
			}
		}

		public void UpdateListener(bool toAdd, object evt, Action callback)
		{
			Update(toAdd, evt, callback);
		}

		/// <summary>The command binder's trigger for an event.</summary>
		public void UpdateListener(bool toAdd, object evt, Action<IEvent> trigger)
		{
			Update(toAdd, evt, trigger);
		}

		private void Update(bool toAdd, object evt, Delegate callback)
		{
			lock (listeners)
			{
				List<Delegate> list;
				if (!listeners.TryGetValue(evt, out list)) listeners[evt] = list = new List<Delegate>();
				list.Remove(callback);
				if (toAdd) list.Add(callback);
			}
		}
	}
}
