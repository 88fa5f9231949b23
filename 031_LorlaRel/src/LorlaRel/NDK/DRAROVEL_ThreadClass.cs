using System.Threading;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Guard of the library's shared registries: LockThread waits until no other thread holds
    ///   the lock; each LockThread needs its UnlockThread on the same thread.
    /// </summary>
    public class DRAROVEL_ThreadClass
    {
        private static readonly object sharedLock = new object();

        public void LockThread()
        {
            Monitor.Enter( sharedLock );
        }

        public void UnlockThread()
        {
            Monitor.Exit( sharedLock );
        }
    }
}
