namespace QuariTo.Utils
{
	using System.Security.Principal;
	using System.Runtime.InteropServices;

	public static class PerformanceCounterUtils
	{
		/// <summary>
		/// The value goes back through the ref argument; a nonzero return means success.
		/// </summary>
		// The high-resolution counter through Stopwatch, which reads QueryPerformanceCounter on
		// Windows and the monotonic clock elsewhere (kernel32 is Windows only).
		public static short QueryPerformanceCounter(ref long x)
		{
			x = System.Diagnostics.Stopwatch.GetTimestamp();
			return 1;
		}
	}
}
