/*
 * Declares managed bindings for a native threat-scanning COM component: a creatable scanner class
 * whose scan, option, database, licensing and quarantine methods are all run by the COM object; a
 * rootkit scanner class that walks hidden-file and hidden-process lists through caller-held
 * handles; an event interface; and fixed-layout structs for Win32 64-bit integers and file times.
 * No method here has a managed body, and the runtime routes every call into the COM object.
 * Strings cross as BSTRs and object-typed values as VARIANTs. Most scan calls report results
 * through out and ref parameters rather than return values. Warning 1591 is switched off so these
 * public members build without missing-XML-comment warnings.
 */
#pragma warning disable 1591

namespace Interop.telvirix
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 2 is the FCanCreate flag, so `new ThreatScannerClass()` creates the COM object
    /// registered under the Guid. The ComSourceInterfaces string is a null-separated list of event
    /// source interfaces ended by a double null, here naming only _IThreatScannerEvents.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach members
    /// through the listed interfaces. Several of those listed interfaces are event interfaces,
    /// which is why callback methods such as OnObjectScanBegin also appear as class members.
    /// </summary>
    [ComImport, TypeLibType(((short)(2)))]
    [Guid("6DFC0DC7-FDC5-44C2-8B80-5977BA8F8ACC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.telvirix._IThreatScannerEvents\0\0")]
    public class ThreatScannerClass : IThreatScanner, ThreatScanner, _IThreatScannerEvents_Event, IThreatScanner2, IThreatScanner3, IThreatScanner4, IQuarantine, _IThreatScannerEvents2, _IThreatScannerEvents3, _IOutbreakDetectionEvents
    {
        /// <summary>
        /// Each extern InternalCall member is implemented by the runtime, which forwards the call
        /// to the matching COM interface slot. A failing HRESULT from the native side surfaces as a
        /// COMException rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanPath([MarshalAs(UnmanagedType.BStr)] string szPath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeMemoryScan([In, MarshalAs(UnmanagedType.BStr)] string bstrMappingName, [In] uint ulMappingSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UninitializeMemoryScan();
        /// <summary>
        /// pulObjectSize is passed in and copied back, so the value after the call may differ from
        /// the one passed. For each out BStr, the marshaler copies the native string into a managed
        /// string and then frees the BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanMemory([In] int nObjectType, [In, Out] ref uint pulObjectSize, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrObjectThreatInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetScanPriority([In] int nPriority);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanObject([In] int nObjectType, [In, MarshalAs(UnmanagedType.BStr)] string bstrObjectPath, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrObjectThreatInfo);
        /// <summary>
        /// The returned VARIANT is unpacked into object, so the caller must cast it according to
        /// the type the native side actually placed in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetScanStatistics();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetScanEngineInformation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetIntOption([In] int nOption, [In] int nValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStringOption([In] int nOption, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetIntOption([In] int nOption, out int pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStringOption([In] int nOption, [MarshalAs(UnmanagedType.BStr), Out] out string pValue);
        /// <summary>
        /// hObject is a long in every process, so a 32-bit handle must be widened first, for
        /// example with IntPtr.ToInt64().
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanObjectByHandle([In] long hObject, [In, MarshalAs(UnmanagedType.BStr)] string bstrObjectName, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrObjectThreatInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReloadEngines();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanObject2([In] int nObjectType, [In, MarshalAs(UnmanagedType.BStr)] string bstrObjectPath, [In, MarshalAs(UnmanagedType.BStr)] string bstrObjectName, [In] int accessorPID, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrObjectThreatInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanObjectByHandle2([In] long hObject, [In, MarshalAs(UnmanagedType.BStr)] string bstrObjectName, [In] int accessorPID, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrObjectThreatInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanPath2([In, MarshalAs(UnmanagedType.BStr)] string path, [In] int accessorPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.BStr)] string enginesFolder, [In, MarshalAs(UnmanagedType.BStr)] string licenseKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLicenseInformation(out uint expirationTime);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnumerateDatabaseRecords();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDatabaseInformation(out uint numberOfSignatures, out uint lastUpdateTime);
        /// <summary>
        /// bufPtr is a raw address carried as a plain integer that the marshaler does not track. A
        /// managed buffer must therefore stay pinned, with fixed or a GCHandle, until the call
        /// returns. ulBufferSize is passed by value, while pulObjectSize is separately copied in
        /// and out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanBuffer([In] long bufPtr, [In] int objectType, [In] uint ulBufferSize, [In, Out] ref uint pulObjectSize, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrObjectThreatInfo);
        /// <summary>
        /// The IStream is passed as an interface pointer. A managed IStream implementation reaches
        /// the native side through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanStream([In, MarshalAs(UnmanagedType.Interface)] IStream stream, [In] int objectType, [In] bool bAttemptClean, out int pnObjectStatus, out int pnObjectThreatType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrObjectThreatInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ScanGetLastError(out uint lastError);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Attach([In, MarshalAs(UnmanagedType.BStr)] string quarantineFolder);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddObject([In] int objectType, [In, MarshalAs(UnmanagedType.BStr)] string objectPath, [In, MarshalAs(UnmanagedType.BStr)] string defaultRestorePath, [In, MarshalAs(UnmanagedType.BStr)] string threatInfo, [In, MarshalAs(UnmanagedType.BStr)] string additionalInfo, [In] bool suspiciousOnly, [In] bool copyOnly);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreObject([In] long objectHandle, [In, MarshalAs(UnmanagedType.BStr)] string restorePath, [In] bool keepInQuarantine);
        /// <summary>
        /// objectHandle is copied in and back out, so each call can hand back a new handle value.
        /// That long has the same type as the handle that RestoreObject and DeleteObject take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnumerateObjects([In, Out] ref long objectHandle, out int objectType, [MarshalAs(UnmanagedType.BStr), Out] out string objectPath, [MarshalAs(UnmanagedType.BStr), Out] out string defaultRestorePath, [MarshalAs(UnmanagedType.BStr), Out] out string objectThreatInfo, [MarshalAs(UnmanagedType.BStr), Out] out string additionalInfo, out bool suspiciousOnly);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteObject([In] long objectHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnObjectScanBegin([In] int objectType, [In, MarshalAs(UnmanagedType.BStr)] string objectPath, [In, MarshalAs(UnmanagedType.BStr)] string objectName, [In] int archiveLevel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnPasswordRequired([In] int objectType, [In, MarshalAs(UnmanagedType.BStr)] string objectName, [MarshalAs(UnmanagedType.BStr), Out] out string password);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnEnumerateDatabaseRecord([In, MarshalAs(UnmanagedType.BStr)] string record);
        /// <summary>
        /// scanParams is marshaled as a VARIANT in both directions, so changes made by the callee
        /// are copied back into the caller's object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnObjectScanComplete3([In, MarshalAs(UnmanagedType.Struct)] ref object scanParams, out int scanAction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnObjectHashComplete([In] int objectType, [In, MarshalAs(UnmanagedType.BStr)] string objectPath, [In, MarshalAs(UnmanagedType.Struct)] ref object hashData);
    }

    /// <summary>
    /// Holds one 64-bit signed field, so the struct is 8 bytes and Pack=8 keeps it 8-byte aligned,
    /// matching the native union's QuadPart view.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct _LARGE_INTEGER
    {
        public long QuadPart;
    }

    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct _ULARGE_INTEGER
    {
        public ulong QuadPart;
    }

    /// <summary>
    /// The low half comes first. The 64-bit value is ((ulong)dwHighDateTime &lt;&lt; 32) |
    /// dwLowDateTime, so high=1 and low=5 give 4294967301. Pack=4 lets the struct sit at a 4-byte
    /// offset, where reading it as one ulong would assume 8-byte alignment.
    /// DateTime.FromFileTimeUtc converts the combined value, counted in 100-ns ticks since 1601
    /// UTC.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    /// <summary>
    /// TypeLibType 4160 is FDispatchable plus FDual (4096 + 64).
    /// </summary>
    [ComImport, TypeLibType(((short)(4160))), Guid("A56FAEB7-5BBC-435D-A46D-196E238E96A6")]
    public interface _IThreatScannerEvents3
    {
        /// <summary>
        /// Dispatch callers find this method by DispId 1, so renaming it in C# is harmless but
        /// changing the DispId breaks late-bound event delivery.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnObjectScanComplete3([In, MarshalAs(UnmanagedType.Struct)] ref object scanParams, out int scanAction);
    }

    /// <summary>
    /// The first fifteen members carry DispIds 1 to 15, which fix their identity for late-bound
    /// callers. The last two have no DispId.
    /// </summary>
    [ComImport, Guid("E5AFF088-92F8-41A9-8CAB-E9CDCCE967AC"), ClassInterface(ClassInterfaceType.None), TypeLibType(((short)(2)))]
    public class RootkitScannerClass : IRootkitScanner, RootkitScanner, IRootkitScanner2
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetScanOptions([In] uint flags);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddFileScanPath([In, MarshalAs(UnmanagedType.BStr)] string path);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartScan();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void PauseScan([In] bool pause);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopScan();
        /// <summary>
        /// The returned handle is the starting cursor for GetNextHiddenFile, and CloseFindHandle
        /// takes the same long type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern long GetHandleToHiddenFileList();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern long GetHandleToHiddenProcessList();
        /// <summary>
        /// pHandle is copied in and back out, so the caller must pass the updated value on the next
        /// call. The int result and the fileData VARIANT are separate outputs.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNextHiddenFile([In, Out] ref long pHandle, [MarshalAs(UnmanagedType.Struct), Out] out object fileData);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNextHiddenProcess([In, Out] ref long pHandle, [MarshalAs(UnmanagedType.Struct), Out] out object processData);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CloseFindHandle([In] long handle);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStatistics([MarshalAs(UnmanagedType.Struct), Out] out object scanStatistics);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void GetFileScanStatus(out int status);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetProcessScanStatus(out int status);
        /// <summary>
        /// No value is returned, so only the HRESULT carries an outcome. A failure code throws, but
        /// a success code such as S_FALSE (1) is absorbed by the marshaler and does not reach the
        /// caller.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsScanFinished();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RenameFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        /// <summary>
        /// Unlike the members above, this one has no DispId and returns its data as two out BStr
        /// strings instead of a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNextHiddenFile2([In, Out] ref long pHandle, [MarshalAs(UnmanagedType.BStr), Out] out string filePath, [MarshalAs(UnmanagedType.BStr), Out] out string bypassFilePath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNextHiddenProcess2([In, Out] ref long pHandle, out uint processId, [MarshalAs(UnmanagedType.BStr), Out] out string processName, [MarshalAs(UnmanagedType.BStr), Out] out string altProcessName);
    }

    /// <summary>
    /// TypeLibType 4352 is FDispatchable plus FOleAutomation (4096 + 256). ThreatScannerClass
    /// implements this interface and declares ScanGetLastError with the same signature.
    /// </summary>
    [ComImport, Guid("24AC7A58-2956-46E7-86D3-FC92F1DB47AB"), TypeLibType(((short)(4352)))]
    public interface IThreatScanner4
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScanGetLastError(out uint lastError);
    }
}

#pragma warning restore 1591
