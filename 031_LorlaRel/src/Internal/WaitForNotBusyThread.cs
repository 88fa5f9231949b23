/*
 * Runs a callback on a background thread once the viewer is neither painting nor busy, checking
 * again every 10 ms.
 */
namespace Internal
{
	using LorlaRel.NDK;
	using LorlaRel.RTL;

	internal class WaitForNotBusyThread : TThread
	{
		internal DRAROVEL_WaitForNotBusyProc Proc;

		internal DRAROVEL_Viewer Viewer;

		internal object Context;

		public WaitForNotBusyThread(bool createSuspended) : base(createSuspended)
		{
			AfterConstruction();
		}

		protected internal override void Execute()
		{
			// Returns without calling Proc while another wait is already counted as running for
			// this viewer.
			if (this.Viewer.waitForNotBusyRuns > 0)
			{
				return;
			}
			this.Viewer.waitForNotBusyRuns = this.Viewer.waitForNotBusyRuns + 1;
			try
			{
				while (!this.Viewer.InPaint ? this.Viewer.IsBusy : true)
				{
					LorlaRel.RTL.__Global.Sleep(10);
				}
				this.Proc(this.Context);
			}
			finally
			{
				this.Viewer.waitForNotBusyRuns = this.Viewer.waitForNotBusyRuns - 1;
			}
		}
	}
}
