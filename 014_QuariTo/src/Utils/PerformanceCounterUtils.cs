namespace QuariTo.Utils
{
	using System.Security.Principal;
	using System.Runtime.InteropServices;

	public static class PerformanceCounterUtils
	{
		/// <summary>
		/// The value goes back through the ref argument; a nonzero return means success.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="QueryPerformanceCounter")]
		public static extern short QueryPerformanceCounter(ref long x);
	}
}
