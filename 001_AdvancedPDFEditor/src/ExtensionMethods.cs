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

    // The text in pieces of chunkSize characters (the last may be shorter).
    public static System.Collections.Generic.IEnumerable<string> Split(string text, int chunkSize)
    {
        if (chunkSize <= 0)
        {
            yield return text;
            yield break;
        }
        for (int i = 0; i < text.Length; i += chunkSize)
        {
            yield return text.Substring(i, System.Math.Min(chunkSize, text.Length - i));
        }
    }

    // Releases what an object holds when it is disposable (callers drop their reference afterwards).
    public static void smethod_5(object obj)
    {
        (obj as System.IDisposable)?.Dispose();
    }

}
