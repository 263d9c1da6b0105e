/*
 * Wraps a report handle from the native c4dll library. retrieve loads a report through a Code4
 * connection and keeps the returned handle, which the other methods pass to the matching native
 * report4 functions. The handle is 0 after construction and after free, so a report must be
 * retrieved before it is run, parented, shown or sent to a printer.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeBase
{
  public class Report4: Error4 
  {
    /// <summary>
    /// Native report handle held as a 32-bit int; 0 means no report is loaded.
    /// </summary>
    protected int report;

    [DllImport("c4dll.DLL")]
    private static extern Int32 report4do(
      [MarshalAs(UnmanagedType.I4)] int report4 );

    [DllImport("c4dll.DLL")]
    private static extern Int32 report4retrieve(
      [MarshalAs(UnmanagedType.I4)] int code4, 
      [MarshalAs(UnmanagedType.LPStr)] string fileName,
      [MarshalAs(UnmanagedType.I4)] int openFiles,
      [MarshalAs(UnmanagedType.LPStr)] string dataPath );	

    [DllImport("c4dll.DLL")]
    private static extern Int32 report4parent(
      [MarshalAs(UnmanagedType.I4)] int report4,
      [MarshalAs(UnmanagedType.I4)] int hWnd );

    [DllImport("c4dll.DLL")]
    private static extern void report4printerSelect(
      [MarshalAs(UnmanagedType.I4)] int report4 );

    [DllImport( "c4dll.DLL" )]
    private static extern Int32 report4toScreen(
      [MarshalAs(UnmanagedType.I4)] int report4,
      [MarshalAs(UnmanagedType.I4)] int toScreen );

    [DllImport("c4dll.dll")]
    private static extern void report4freeLow(
      [MarshalAs(UnmanagedType.I4)] int report4, 
      [MarshalAs(UnmanagedType.I4)] int freeRelate,
      [MarshalAs(UnmanagedType.I4)] int closeFiles,
      [MarshalAs(UnmanagedType.I4)] int printerFree );	

    public Report4()
    {
      report = 0;
    }

    public int doReport()
    {
      return report4do( report );
    }
	
    public void free(int freeRelate, int closeFiles )
    {
      // printerFree is fixed at 1. The handle is then cleared, so later calls pass 0.
      report4freeLow(report, freeRelate, closeFiles, 1 ); 
      report = 0;
    }

    public int parent( IntPtr handle)
    {
      // The window handle is narrowed to 32 bits to match the native signature.
      return report4parent(report, handle.ToInt32());
    }

    public void printerSelect()
    {
      report4printerSelect(report);
    }	
	
    public int retrieve(ref Code4 code4, string fileName, int openFiles, string dataPath)
    {
      report = report4retrieve(code4.cod(), fileName, openFiles, dataPath);
      // Returns the connection's error code rather than the handle; callers test this code for
      // success.
      return code4.errorCode;
    }	

    public int toScreen(int toScreen)
    {
      return report4toScreen(report, toScreen);
    }
  }
}
