/*
 * Wraps a native report handle from c4dll.dll. retrieve stores the handle returned by
 * report4retrieve in the report field. doReport, parent, printerSelect and toScreen pass that
 * stored handle to the matching native function and return its result. free releases the handle
 * natively and sets the field back to zero. The field is zero until retrieve runs.
 */
using System;

using System.Runtime.InteropServices;

namespace CodeBase
{
	public class Report4: Error4
	{
		/// <summary>
		/// Native report handle kept as an int. It is zero before retrieve and after free.
		/// </summary>
		protected int	report;

		[DllImport("c4dll.dll")]
		private static extern int		report4do		([MarshalAs(UnmanagedType.I4)] int  report4);
		[DllImport("c4dll.dll")]
		private static extern void		report4freeLow	([MarshalAs(UnmanagedType.I4)] int  report4, [MarshalAs(UnmanagedType.I4)] int freeRelate, [MarshalAs(UnmanagedType.I4)] int closeFiles, [MarshalAs(UnmanagedType.I4)] int printerFree);
		[DllImport("c4dll.dll")]
		private static extern int		report4parent	([MarshalAs(UnmanagedType.I4)] int  report4, [MarshalAs(UnmanagedType.I4)] int hWnd);
		[DllImport("c4dll.dll")]
		private static extern void		report4printerSelect([MarshalAs(UnmanagedType.I4)] int  report4);
		[DllImport("c4dll.dll")]
		private static extern int		report4retrieve	([MarshalAs(UnmanagedType.I4)] int code4, [MarshalAs(UnmanagedType.LPStr)] string fileName, [MarshalAs(UnmanagedType.I4)] int openFiles, [MarshalAs(UnmanagedType.LPStr)] string dataPath);
		[DllImport("c4dll.dll")]
		private static extern int		report4toScreen	([MarshalAs(UnmanagedType.I4)] int report4, [MarshalAs(UnmanagedType.I4)] int toScreen);


		public Report4()
		{
			report				= 0;
		}


		public int doReport()
		{	
			return report4do(report);	
		}

		public void free ( int freeRelate, int closeFiles )
		{
			// printerFree is always passed as 1, so callers cannot keep the printer setup when
			// freeing.
			report4freeLow(report, freeRelate, closeFiles, 1);
			// Reset after release so later calls pass zero instead of the released handle.
			report = 0;
		}

		public int parent ( IntPtr handle)
		{
			return report4parent(report, handle.ToInt32()); 
		}

		public void printerSelect()
		{	
			report4printerSelect(report);	
		}

		public int retrieve (  ref Code4 code4, [MarshalAs(UnmanagedType.LPStr)] string fileName, int openFiles, [MarshalAs(UnmanagedType.LPStr)] string dataPath) 
		{	
			// The returned handle is stored even when the load fails. Success is judged only by
			// the error code read back from code4 on the next line.
			report	  = report4retrieve( code4.cod(), fileName, openFiles, dataPath);		
			return code4.errorCode;
		}

		public int toScreen(int toScreen)
		{
			return report4toScreen(report, toScreen);
		}
	}
}
