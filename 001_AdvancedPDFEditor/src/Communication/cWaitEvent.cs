/*
 * Pairs a manual-reset event with a data slot and a lock callers use to admit one request at a
 * time; Set stores the data before signalling, and Reset clears only the signal, keeping old data.
 */
using System.Threading;

namespace Communication
{
    public class cWaitEvent<Tinput>
    {
        public ReaderWriterLockSlim lockObject = null;
        public ManualResetEvent waitEvent = null;
        public Tinput data;

        public cWaitEvent(bool initialState)
        {
            waitEvent = new ManualResetEvent(initialState);
            lockObject = new ReaderWriterLockSlim();
        }

        public bool Set(Tinput _data)
        {
            data = _data;
            return waitEvent.Set();
        }

        public bool Reset()
        {
            return waitEvent.Reset();
        }

    }
}
