// A plain stand-in for the control processor's S+ runtime, which can't be had here: its thread
// primitives, backed by System.Threading, and its start-up parameters.
using System.Threading;

namespace Crestron.SimplSharp
{
    // Each module constructs one; none of them enters it.
    public class CCriticalSection { }

    public class CEvent
    {
        readonly AutoResetEvent signal = new AutoResetEvent(false);

        public bool Set() { return signal.Set(); }
        public bool Reset() { return signal.Reset(); }
        public bool Wait(int timeOutInMs) { return signal.WaitOne(timeOutInMs); }
        public void Close() { signal.Close(); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public bool WaitForMutex() { return mutex.WaitOne(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public void Close() { mutex.Close(); }
    }
}

namespace Crestron.Logos.SplusObjects
{
    public class SocketInfo
    {
        public SocketInfo(int socketCount, SplusObject owner) { }
        public bool ResolveHostName { get; }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName { get; set; }
    }
}
