/*
 * Connects managed code to a COM scanning component: interfaces marked ComImport are called
 * through runtime wrappers, and Constants supplies the integer codes passed across them. Scan
 * results arrive as OnObjectScanComplete callbacks. The event provider looks up the container's
 * connection point only when the first handler subscribes, advises one sink helper per handler,
 * and keeps the helpers in a list together with their cookies. Unsubscribing unadvises the
 * matching helper, and removing the last one releases the connection point, so the next
 * subscription goes through Init again; subscribe and unsubscribe both serialize on a lock over
 * the provider instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Interop.telvirix
{
	/// <summary>
	/// Sink object handed to the connection point through Advise; each instance forwards callbacks
	/// to a single handler and keeps the cookie it needs to detach itself.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _IThreatScannerEvents_SinkHelper : _IThreatScannerEvents
	{
		/// <summary>
		/// The provider sets this only after Advise returns, so a callback that arrives before that
		/// assignment finds it null.
		/// </summary>
		public _IThreatScannerEvents_OnObjectScanCompleteEventHandler m_OnObjectScanCompleteDelegate;
		/// <summary>
		/// Cookie returned by Advise; remove_OnObjectScanComplete passes it to Unadvise to detach
		/// exactly this sink.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Passes all seven arguments through unchanged and returns the handler's result to the
		/// calling component.
		/// </summary>
		public int OnObjectScanComplete(int objectStatus, string bstrObjectPath, string bstrObjectInfo, int objectType, int objectThreatType, int objectThreatID, string bstrAdditionalInfo)
		{
			if (m_OnObjectScanCompleteDelegate != null)
			{
				return m_OnObjectScanCompleteDelegate(objectStatus, bstrObjectPath, bstrObjectInfo, objectType, objectThreatType, objectThreatID, bstrAdditionalInfo);
			}
			// With no handler attached, the callback still completes and reports 0.
			return 0;
		}
		/// <summary>
		/// Internal, so only code in this assembly (the provider here) creates sinks.
		/// </summary>
		internal _IThreatScannerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnObjectScanCompleteDelegate = null;
		}
	}
	internal sealed partial class _IThreatScannerEvents_EventProvider : _IThreatScannerEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor; Init asks it for the event connection point.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one entry per add call, in subscription order; it is null before the first
		/// subscription and again after the last handler is removed.
		/// </summary>
		private global::System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means either not yet connected or torn down; add checks it to decide whether to
		/// call Init.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Must run under the provider lock before any Advise; it replaces the helper list, so
		/// calling it while helpers are registered would drop the cookies needed to unadvise them.
		/// </summary>
		private void Init()
		{
			global::System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			// Interface identifier of the event interface whose connection point is requested.
			Guid g = new Guid(new byte[16]
			{
				33, 104, 65, 101, 125, 33, 189, 68, 156, 97,
				245, 51, 152, 251, 27, 70
			});
			// The container returns the connection point through the out parameter; a failing
			// HRESULT is thrown as an exception, which leaves m_ConnectionPoint null so the next
			// add retries Init.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out cp);
			m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)cp;
			// A fresh list is created each time the connection is established.
			m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}
		/// <summary>
		/// Each call registers a separate sink, so adding the same handler twice produces two sinks
		/// and two cookies.
		/// </summary>
		public void add_OnObjectScanComplete(_IThreatScannerEvents_OnObjectScanCompleteEventHandler h)
		{
			lock (this)
			{
				// Connects lazily: on the first subscription, or on the first one after the last
				// handler was removed.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IThreatScannerEvents_SinkHelper sinkHelper = new _IThreatScannerEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise runs before the helper is stored, so if it throws, nothing is added to
				// the list.
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnObjectScanCompleteDelegate = h;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Removes only the first helper whose handler equals h (delegate equality compares target
		/// and method); an unknown handler, or a call made before any add, changes nothing.
		/// </summary>
		public void remove_OnObjectScanComplete(_IThreatScannerEvents_OnObjectScanCompleteEventHandler h)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// count is read before the removal, so count <= 1 below means the list has
					// just become empty.
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					if (0 < count)
					{
						while (true)
						{
							_IThreatScannerEvents_SinkHelper sinkHelper = (_IThreatScannerEvents_SinkHelper)m_aEventSinkHelpers[num];
							// Helpers with no handler never match.
							if (sinkHelper.m_OnObjectScanCompleteDelegate != null && sinkHelper.m_OnObjectScanCompleteDelegate.Equals(h))
							{
								m_aEventSinkHelpers.RemoveAt(num);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Example: with one helper, count is 1 and the loop breaks to the
								// teardown below; with three helpers, the method returns and two
								// stay registered.
								if (count <= 1)
								{
									break;
								}
								return;
							}
							num++;
							if (num >= count)
							{
								return;
							}
						}
						// Teardown after the last handler: the connection point reference is
						// released and both fields are set to null, so the next add calls Init and
						// gets a new connection point and list.
						global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}
		/// <summary>
		/// The argument must implement IConnectionPointContainer or the cast throws
		/// InvalidCastException; no connection is made until the first add.
		/// </summary>
		public _IThreatScannerEvents_EventProvider(object ConnectionPointContainer)
		{
			m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectionPointContainer;
		}
		/// <summary>
		/// Calls Finalize directly and then removes the object from the finalization queue, so the
		/// garbage collector does not repeat that cleanup.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Holds only const fields, which are compiled into callers as literal values. The groups reuse
	/// the same numbers (0 is a file type, a failed status, a virus type, normal priority and the
	/// default action), so a value means nothing without knowing which parameter it goes to.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("574280A3-6F6D-4551-8726-9860867D63FE")]
	public abstract class Constants
	{
		/// <summary>
		/// Object kinds, numbered 0 to 6.
		/// </summary>
		public const int OBJECT_TYPE_FILE = 0;
		public const int OBJECT_TYPE_BOOT_SECTOR = 1;
		public const int OBJECT_TYPE_PROCESS = 2;
		public const int OBJECT_TYPE_REGISTRY_KEY = 3;
		public const int OBJECT_TYPE_COOKIE = 4;
		public const int OBJECT_TYPE_MIME_MESSAGE = 5;
		public const int OBJECT_TYPE_STREAM = 6;
		/// <summary>
		/// Per-object result codes, numbered 0 to 11.
		/// </summary>
		public const int OBJECT_STATUS_SCAN_FAILED = 0;
		public const int OBJECT_STATUS_CLEAN = 1;
		public const int OBJECT_STATUS_DISINFECTED = 2;
		public const int OBJECT_STATUS_INFECTED = 3;
		public const int OBJECT_STATUS_SUSPICIOUS = 4;
		public const int OBJECT_STATUS_DELETED = 5;
		public const int OBJECT_STATUS_MOVED = 6;
		public const int OBJECT_STATUS_HIDDEN = 7;
		public const int OBJECT_STATUS_UPDATEFAILED = 8;
		public const int OBJECT_STATUS_DELETED_REBOOT = 9;
		public const int OBJECT_STATUS_PASSWORD_PROTECTED = 10;
		public const int OBJECT_STATUS_MOVED_REBOOT = 11;
		/// <summary>
		/// Threat categories, numbered 0 to 7.
		/// </summary>
		public const int THREAT_TYPE_VIRUS = 0;
		public const int THREAT_TYPE_SPYWARE = 1;
		public const int THREAT_TYPE_ADWARE = 2;
		public const int THREAT_TYPE_SPAM = 3;
		public const int THREAT_TYPE_ROOTKIT = 4;
		public const int THREAT_TYPE_DIALER = 5;
		public const int THREAT_TYPE_APP = 6;
		public const int THREAT_TYPE_ARCHBOMB = 7;
		/// <summary>
		/// Priority levels; the numeric order does not follow the names' order from low to high.
		/// </summary>
		public const int PRIORITY_NORMAL = 0;
		public const int PRIORITY_BELOW_NORMAL = 1;
		public const int PRIORITY_LOW = 2;
		public const int PRIORITY_ABOVE_NORMAL = 3;
		public const int PRIORITY_HIGH = 4;
		/// <summary>
		/// Action codes, numbered 0 to 10.
		/// </summary>
		public const int SCAN_ACTION_DEFAULT = 0;
		public const int SCAN_ACTION_NONE = 1;
		public const int SCAN_ACTION_ABORT = 2;
		public const int SCAN_ACTION_DISINFECT = 3;
		public const int SCAN_ACTION_RENAME = 4;
		public const int SCAN_ACTION_DELETE = 5;
		public const int SCAN_ACTION_QUAR_COPY = 6;
		public const int SCAN_ACTION_QUAR_MOVE = 7;
		public const int SCAN_ACTION_QUAR_COPY_ARCH = 8;
		public const int SCAN_ACTION_QUAR_MOVE_ARCH = 9;
		public const int SCAN_ACTION_DISINFECT_ONLY = 10;
		/// <summary>
		/// These are distinct bits, so they combine with OR: files and processes together give 1 |
		/// 2 = 3.
		/// </summary>
		public const int _RKAPI_SCAN_FILES = 1;
		public const int _RKAPI_SCAN_PROCESSES = 2;
		/// <summary>
		/// Option identifiers are not contiguous (25 to 106, then 4077 upward, 5001, and 6001 to
		/// 6004), so they cannot be walked as a range.
		/// </summary>
		public const int _optScanPacked = 25;
		public const int _optScanArchives = 26;
		public const int _optScanEmail = 27;
		public const int _optScanUTF8 = 82;
		public const int _optDeepScan = 87;
		public const int _optScanSys = 76;
		public const int _optScanProc = 80;
		public const int _optScanCookies = 78;
		public const int _optScanReg = 79;
		public const int _optExtensions = 43;
		public const int _optExcludeExtensions = 44;
		public const int _actExcludeNames = 86;
		public const int _optMaxArchiveFileSize = 71;
		public const int _optHashCallback = 83;
		public const int _optStopScan = 56;
		public const int _optFreeModuleInstances = 66;
		public const int _optReportOBJ_FL_REG = 106;
		public const int _optUpdateEngines = 4077;
		public const int _optSmartScan = 4078;
		public const int _optReportCleanArchiveMembers = 4080;
		public const int _optCbkFileOnlyStatus = 4081;
		public const int _infSmartScanSkippedFiles = 5001;
		public const int _optSilentSubmitDump = 6001;
		public const int _optSilentSubmitDefaultAct = 6002;
		public const int _optGetQuarantineLastXMLFileSize = 6003;
		public const int _optGetQuarantineLastXMLFileName = 6004;
	}
	/// <summary>
	/// Because no method uses PreserveSig, each method returns void in managed code and any failing
	/// HRESULT is raised as an exception.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	[global::System.Runtime.InteropServices.Guid("0AE8D562-6C6C-464B-BE79-C3DCC67BDC41")]
	public interface IQuarantine
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Attach([In][MarshalAs(UnmanagedType.BStr)] string quarantineFolder);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddObject([In] int objectType, [In][MarshalAs(UnmanagedType.BStr)] string objectPath, [In][MarshalAs(UnmanagedType.BStr)] string defaultRestorePath, [In][MarshalAs(UnmanagedType.BStr)] string threatInfo, [In][MarshalAs(UnmanagedType.BStr)] string additionalInfo, [In] bool suspiciousOnly, [In] bool copyOnly);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RestoreObject([In] long objectHandle, [In][MarshalAs(UnmanagedType.BStr)] string restorePath, [In] bool keepInQuarantine);
		/// <summary>
		/// objectHandle is both input and output, so each call can hand back the value to pass into
		/// the next call; the other out values describe the object reached.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnumerateObjects([In][Out] ref long objectHandle, out int objectType, [MarshalAs(UnmanagedType.BStr)] out string objectPath, [MarshalAs(UnmanagedType.BStr)] out string defaultRestorePath, [MarshalAs(UnmanagedType.BStr)] out string objectThreatInfo, [MarshalAs(UnmanagedType.BStr)] out string additionalInfo, out bool suspiciousOnly);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteObject([In] long objectHandle);
	}
	/// <summary>
	/// Dual interface; the DispId values fix the member numbers that late-bound callers use, while
	/// early-bound calls rely on the declaration order.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[global::System.Runtime.InteropServices.Guid("DEBB822C-0B70-4251-9CB7-486CC9D61B0D")]
	public interface IRootkitScanner
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetScanOptions([In] uint flags);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddFileScanPath([In][MarshalAs(UnmanagedType.BStr)] string path);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartScan();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PauseScan([In] bool pause);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StopScan();
		/// <summary>
		/// Handles returned here are opaque values that are passed back by ref to the GetNext
		/// methods and to CloseFindHandle.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		long GetHandleToHiddenFileList();
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		long GetHandleToHiddenProcessList();
		/// <summary>
		/// The int result is the method's retval, not its HRESULT; the file data arrives as a
		/// VARIANT unpacked into object.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNextHiddenFile([In][Out] ref long pHandle, [MarshalAs(UnmanagedType.Struct)] out object fileData);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNextHiddenProcess([In][Out] ref long pHandle, [MarshalAs(UnmanagedType.Struct)] out object processData);
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseFindHandle([In] long handle);
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetStatistics([MarshalAs(UnmanagedType.Struct)] out object scanStatistics);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFileScanStatus(out int status);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetProcessScanStatus(out int status);
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsScanFinished();
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RenameFile([In][MarshalAs(UnmanagedType.BStr)] string filePath);
	}
	/// <summary>
	/// Returns hidden entries as strings and ids instead of a VARIANT, walking them with the same
	/// by-ref handle as GetNextHiddenFile.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[global::System.Runtime.InteropServices.Guid("47305062-A369-47BF-B155-261F8150B8CD")]
	public interface IRootkitScanner2
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNextHiddenFile2([In][Out] ref long pHandle, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string bypassFilePath);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNextHiddenProcess2([In][Out] ref long pHandle, out uint processId, [MarshalAs(UnmanagedType.BStr)] out string processName, [MarshalAs(UnmanagedType.BStr)] out string altProcessName);
	}
	/// <summary>
	/// Standard COM ISequentialStream bound as IUnknown only, so calls go straight through the
	/// vtable in declaration order.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
	public interface ISequentialStream
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoteRead(out byte pv, [In] uint cb, out uint pcbRead);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoteWrite([In] ref byte pv, [In] uint cb, out uint pcbWritten);
	}
	/// <summary>
	/// COM interop does not flatten base interfaces, so IStream repeats the two ISequentialStream
	/// methods first to keep its vtable slots in native order; reordering or dropping them would
	/// shift every later call.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[Guid("0000000C-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStream : ISequentialStream
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoteRead(out byte pv, [In] uint cb, out uint pcbRead);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoteWrite([In] ref byte pv, [In] uint cb, out uint pcbWritten);
		/// <summary>
		/// The large-integer structures are passed by value, and dwOrigin selects the point the
		/// seek is measured from.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoteSeek([In] _LARGE_INTEGER dlibMove, [In] uint dwOrigin, out _ULARGE_INTEGER plibNewPosition);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetSize([In] _ULARGE_INTEGER libNewSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoteCopyTo([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] _ULARGE_INTEGER cb, out _ULARGE_INTEGER pcbRead, out _ULARGE_INTEGER pcbWritten);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Commit([In] uint grfCommitFlags);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Revert();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LockRegion([In] _ULARGE_INTEGER libOffset, [In] _ULARGE_INTEGER cb, [In] uint dwLockType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnlockRegion([In] _ULARGE_INTEGER libOffset, [In] _ULARGE_INTEGER cb, [In] uint dwLockType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Stat(out tagSTATSTG pstatstg, [In] uint grfStatFlag);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IStream ppstm);
	}
	/// <summary>
	/// Main scanner interface; results come back as out parameters that hold the status and threat
	/// type as ints and the threat text as a string.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	[global::System.Runtime.InteropServices.Guid("60207A64-A1EB-4E5C-9189-46DAB32891D3")]
	public interface IThreatScanner
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanPath([MarshalAs(UnmanagedType.BStr)] string szPath);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeMemoryScan([In][MarshalAs(UnmanagedType.BStr)] string bstrMappingName, [In] uint ulMappingSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UninitializeMemoryScan();
		/// <summary>
		/// pulObjectSize is in/out, so the component can replace the value passed in before the
		/// call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanMemory([In] int nObjectType, [In][Out] ref uint pulObjectSize, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr)] out string pbstrObjectThreatInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetScanPriority([In] int nPriority);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanObject([In] int nObjectType, [In][MarshalAs(UnmanagedType.BStr)] string bstrObjectPath, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr)] out string pbstrObjectThreatInfo);
		/// <summary>
		/// Both getters return a VARIANT unpacked into object, and the component decides its
		/// runtime type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetScanStatistics();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetScanEngineInformation();
		/// <summary>
		/// Options are keyed by an integer id; int values and string values are set and read
		/// through separate methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIntOption([In] int nOption, [In] int nValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStringOption([In] int nOption, [In][MarshalAs(UnmanagedType.BStr)] string bstrValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetIntOption([In] int nOption, out int pValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetStringOption([In] int nOption, [MarshalAs(UnmanagedType.BStr)] out string pValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanObjectByHandle([In] long hObject, [In][MarshalAs(UnmanagedType.BStr)] string bstrObjectName, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr)] out string pbstrObjectThreatInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReloadEngines();
	}
	/// <summary>
	/// Variants of the IThreatScanner calls that take an extra int, accessorPID, with each request.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	[global::System.Runtime.InteropServices.Guid("29BA7546-0E58-4652-9A20-C0B136290980")]
	public interface IThreatScanner2
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanObject2([In] int nObjectType, [In][MarshalAs(UnmanagedType.BStr)] string bstrObjectPath, [In][MarshalAs(UnmanagedType.BStr)] string bstrObjectName, [In] int accessorPID, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr)] out string pbstrObjectThreatInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanObjectByHandle2([In] long hObject, [In][MarshalAs(UnmanagedType.BStr)] string bstrObjectName, [In] int accessorPID, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr)] out string pbstrObjectThreatInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanPath2([In][MarshalAs(UnmanagedType.BStr)] string path, [In] int accessorPID);
	}
	/// <summary>
	/// ScanStream accepts the IStream declared above, so a managed caller must pass an object that
	/// implements that interface.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	[global::System.Runtime.InteropServices.Guid("1ABEE7DF-2B5F-4E94-B78B-BBF89A0AB4C0")]
	public interface IThreatScanner3
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([In][MarshalAs(UnmanagedType.BStr)] string enginesFolder, [In][MarshalAs(UnmanagedType.BStr)] string licenseKey);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLicenseInformation(out uint expirationTime);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnumerateDatabaseRecords();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDatabaseInformation(out uint numberOfSignatures, out uint lastUpdateTime);
		/// <summary>
		/// bufPtr travels as a 64-bit integer rather than as a pointer type, with a separate
		/// ulBufferSize, and pulObjectSize is passed in and out as in ScanMemory.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanBuffer([In] long bufPtr, [In] int objectType, [In] uint ulBufferSize, [In][Out] ref uint pulObjectSize, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr)] out string pbstrObjectThreatInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScanStream([In][MarshalAs(UnmanagedType.Interface)] IStream stream, [In] int objectType, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr)] out string pbstrObjectThreatInfo);
	}
}
