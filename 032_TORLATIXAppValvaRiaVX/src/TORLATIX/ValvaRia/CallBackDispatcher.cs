using System;
using System.Threading;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// Runs display callbacks of background work on the user-interface thread. Init is called on
	/// that thread at start and keeps its synchronization context.
	/// </summary>
	public static class CallBackDispatcher
	{
		private static SynchronizationContext _context;

		public static bool IsInitialized => _context != null;

		public static void Init()
		{
			if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			_context = SynchronizationContext.Current;
		}

		/// <summary>
		/// Runs the callback on the user-interface thread and waits for it; on that thread (or
		/// before Init) it runs at once.
		/// </summary>
		public static void Invoke(Action callback)
		{
			if (_context == null || SynchronizationContext.Current == _context)
				callback();
			else
				_context.Send(_ => callback(), null);
		}

		/// <summary>
		/// Queues the callback on the user-interface thread without waiting.
		/// </summary>
		public static void BeginInvoke(Action callback)
		{
			if (_context == null)
				callback();
			else
				_context.Post(_ => callback(), null);
		}
	}
}
