using System.Threading;

public static class ExtensionMethods
{
    /// <summary>
    /// Exits only when the current thread holds the write lock, so no SynchronizationLockException.
    /// </summary>
    public static void SafeExitWriteLock(this ReaderWriterLockSlim LockSlim)
    {
        if (LockSlim.IsWriteLockHeld)
            LockSlim.ExitWriteLock();
    }

}
