// Stand-in for the vendor framework's process-wide profile event hub (Zalvazo.ProfileEvents):
// one channel per event; handlers register and unregister, and the host raises the event.
using System.Collections.Generic;
using Zalvazo.CustomArgs;

namespace Zalvazo.ProfileEvents
{
	public class EventChannel<T>
	{
		private readonly List<Handler<T>> m_handlers = new List<Handler<T>>();

		public void Register(Handler<T> handler)
		{
			lock (m_handlers)
			{
				m_handlers.Add(handler);
			}
		}

		public void Unregister(Handler<T> handler)
		{
			lock (m_handlers)
			{
				m_handlers.Remove(handler);
			}
		}

		/// <summary>Calls every registered handler, in the order they registered.</summary>
		public void Raise(T argument)
		{
			Handler<T>[] handlers;
			lock (m_handlers)
			{
				handlers = m_handlers.ToArray();
			}
			foreach (var handler in handlers)
			{
				handler(argument);
			}
		}
	}

	public class EventsInstance
	{
		private static readonly EventsInstance s_events = new EventsInstance();

		public static EventsInstance Events
		{
			get { return s_events; }
		}

		public readonly EventChannel<NoArgs> LanguageChanged = new EventChannel<NoArgs>();
		public readonly EventChannel<ProfileRenamedArgs> ProfileRenamed = new EventChannel<ProfileRenamedArgs>();
		public readonly EventChannel<DeleteProfileArgs> Command_DeleteProfile = new EventChannel<DeleteProfileArgs>();
		public readonly EventChannel<NewProfileDataArgs> NewProfileData = new EventChannel<NewProfileDataArgs>();
		public readonly EventChannel<NoArgs> Command_SaveProfile = new EventChannel<NoArgs>();
	}
}
