/*
 * Declares the winmm timer-resolution calls; each timeBeginPeriod must later be matched by a
 * timeEndPeriod with the same period value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ProcessServer
{
    internal class Api
    {
        [DllImport("winmm.dll")]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        public static extern uint timeBeginPeriod(uint period);
        [DllImport("winmm.dll")]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        public static extern uint timeEndPeriod(uint period);
    }
}
