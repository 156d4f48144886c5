// Small working replacement of the StrangeIoC framework (not served by any registry): the global
// Inject attribute, the injector, the context with its command and mediation binders, commands,
// views and mediators, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;

/// <summary>Marks a property the context fills, optionally from a named binding.</summary>
[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute
{
	public object name { get; private set; }
	public Inject() { }
	public Inject(object name) { this.name = name; }
}

namespace strange.extensions.injector.api
{
	public class InjectionBinding
	{
		internal Type key, type;
		internal object name, value;
		internal bool singleton;

		public InjectionBinding To<T>() { type = typeof(T); return this; }
		public InjectionBinding ToSingleton() { singleton = true; return this; }
		public InjectionBinding ToValue(object value) { this.value = value; return this; }
		public InjectionBinding ToName(object name) { this.name = name; return this; }
	}

	public class InjectionBinder
	{
		private readonly List<InjectionBinding> bindings = new List<InjectionBinding>();

		public InjectionBinding Bind<T>()
		{
			InjectionBinding binding = new InjectionBinding { key = typeof(T), type = typeof(T) };
			bindings.Add(binding);
			return binding;
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T), null);
		}

		/// <summary>A value or a singleton is made once; any other binding gives a new instance.</summary>
		public object GetInstance(Type key, object name)
		{
			InjectionBinding binding = bindings.LastOrDefault(b => b.key == key && Equals(b.name, name));
			if (binding == null) throw new InvalidOperationException("No binding for " + key.Name + (name == null ? "" : " named " + name));
			if (binding.value != null) return binding.value;
			object instance = Activator.CreateInstance(binding.type);
			if (binding.singleton) binding.value = instance;
			Inject(instance);
			return instance;
		}

		/// <summary>Fills every [Inject] property, hidden ones of base classes too.</summary>
		public void Inject(object target)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					global::Inject attribute = p.GetCustomAttribute<global::Inject>();
					if (attribute != null) p.SetValue(target, GetInstance(p.PropertyType, attribute.name));
				}
			}
		}

		/// <summary>Injects a mediator, with its view bound under the view's own type.</summary>
		internal void Inject(object target, object view)
		{
			InjectionBinding binding = new InjectionBinding { key = view.GetType(), value = view };
			bindings.Add(binding);
			try { Inject(target); }
			finally { bindings.Remove(binding); }
		}
	}
}

namespace strange.extensions.context.api
{
	public enum ContextKeys
	{
		CONTEXT_VIEW,
		CONTEXT_DISPATCHER,
	}

	public enum ContextEvent
	{
		START,
	}

	public interface IContext
	{
		void OnRemove();
	}
}

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour
	{
		public IContext context { get; set; }
	}

	/// <summary>
	/// Binds the context dispatcher and view, lets mapBindings bind the game, injects the context
	/// view and dispatches ContextEvent.START.
	/// </summary>
	public class MVCSContext : IContext
	{
		/// <summary>The context views register with.</summary>
		public static MVCSContext firstContext;

		public InjectionBinder injectionBinder { get; private set; }
		public CommandBinder commandBinder { get; private set; }
		public MediationBinder mediationBinder { get; private set; }

		public MVCSContext(MonoBehaviour view)
		{
			if (firstContext == null) firstContext = this;
			EventDispatcher dispatcher = new EventDispatcher();
			injectionBinder = new InjectionBinder();
			injectionBinder.Bind<IEventDispatcher>().ToValue(dispatcher).ToName(ContextKeys.CONTEXT_DISPATCHER);
			injectionBinder.Bind<IEventDispatcher>().To<EventDispatcher>();
			injectionBinder.Bind<GameObject>().ToValue(view.gameObject).ToName(ContextKeys.CONTEXT_VIEW);
			commandBinder = new CommandBinder(injectionBinder, dispatcher);
			mediationBinder = new MediationBinder(injectionBinder);
			mapBindings();
			injectionBinder.Inject(view);
			dispatcher.Dispatch(ContextEvent.START);
		}

		protected virtual void mapBindings() { }

		public virtual void OnRemove()
		{
			if (firstContext == this) firstContext = null;
		}
	}
}

namespace strange.extensions.command.api { }

namespace strange.extensions.command.impl
{
	public class CommandBinding
	{
		internal readonly List<Type> commands = new List<Type>();

		public CommandBinding To<T>() where T : EventCommand
		{
			commands.Add(typeof(T));
			return this;
		}
	}

	/// <summary>Each dispatch of a bound event runs a new injected command per binding, in order.</summary>
	public class CommandBinder
	{
		private readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding>();
		private readonly InjectionBinder injectionBinder;
		private readonly EventDispatcher dispatcher;

		public CommandBinder(InjectionBinder injectionBinder, EventDispatcher dispatcher)
		{
			this.injectionBinder = injectionBinder;
			this.dispatcher = dispatcher;
		}

		public CommandBinding Bind(object evt)
		{
			CommandBinding binding;
			if (!bindings.TryGetValue(evt, out binding))
			{
				bindings[evt] = binding = new CommandBinding();
				dispatcher.UpdateListener(true, evt, (Action<IEvent>)(e => run(binding, e)));
			}
			return binding;
		}

		private void run(CommandBinding binding, IEvent evt)
		{
			foreach (Type type in binding.commands)
			{
				EventCommand command = (EventCommand)Activator.CreateInstance(type);
				injectionBinder.Inject(command);
				command.evt = evt;
				command.Execute();
			}
		}
	}

	public class EventCommand
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public IEvent evt { get; set; }

		public virtual void Execute() { }
	}
}

namespace strange.extensions.mediation.api { }

namespace strange.extensions.mediation.impl
{
	/// <summary>Registers with the context when it wakes, in Awake or, where a view hides Awake, Start.</summary>
	public class View : MonoBehaviour
	{
		private bool registered;

		private void Awake()
		{
			register();
		}

		private void Start()
		{
			register();
		}

		private void register()
		{
			if (registered || MVCSContext.firstContext == null) return;
			registered = true;
			MVCSContext.firstContext.mediationBinder.Trigger(this);
		}
	}

	public class EventMediator : MonoBehaviour
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public virtual void OnRegister() { }
		public virtual void OnRemove() { }
	}

	public class MediationBinding
	{
		internal readonly List<Type> mediators = new List<Type>();

		public MediationBinding To<T>() where T : EventMediator
		{
			mediators.Add(typeof(T));
			return this;
		}
	}

	/// <summary>
	/// Injects a registering view, adds each mediator bound to its type to the same GameObject,
	/// injects it and calls OnRegister.
	/// </summary>
	public class MediationBinder
	{
		private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
		private readonly InjectionBinder injectionBinder;

		public MediationBinder(InjectionBinder injectionBinder)
		{
			this.injectionBinder = injectionBinder;
		}

		public MediationBinding Bind<T>() where T : View
		{
			return bindings[typeof(T)] = new MediationBinding();
		}

		public void Trigger(View view)
		{
			injectionBinder.Inject(view);
			MediationBinding binding;
			if (!bindings.TryGetValue(view.GetType(), out binding)) return;
			foreach (Type type in binding.mediators)
			{
				EventMediator mediator = (EventMediator)view.gameObject.AddComponent(type);
				injectionBinder.Inject(mediator, view);
				mediator.OnRegister();
			}
		}
	}
}
