/*
 * COM interop declarations for the IFilter interface, which pulls text out of documents chunk by
 * chunk, and for IClassFactory. GetChunk fills a STAT_CHUNK describing the next chunk, and GetText
 * copies that chunk's characters into a caller buffer. With PreserveSig, the IFilter methods
 * return their status codes as values instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office;

namespace QuariTo.Utils.IFilter
{
	#region STAT_CHUNK
	public struct STAT_CHUNK
	{
		public int idChunk;
		/// <summary>
		/// The enums are marshalled as 32-bit unsigned fields to match the native layout.
		/// </summary>
		[MarshalAs(UnmanagedType.U4)] 
		public CHUNK_BREAKTYPE breakType;
		[MarshalAs(UnmanagedType.U4)] 
		public CHUNKSTATE flags;
		public int locale;
		public FULLPROPSPEC attribute;
		public int idChunkSource;
		public int cwcStartSource;
		public int cwcLenSource;
	}

	public struct FULLPROPSPEC
	{
		public Guid guidPropSet;
		public PROPSPEC psProperty;
	}

	public enum CHUNK_BREAKTYPE
	{
		CHUNK_NO_BREAK = 0,
		CHUNK_EOW = 1,
		CHUNK_EOS = 2,
		CHUNK_EOP = 3,
		CHUNK_EOC = 4
	}

	/// <summary>
	/// These are bit values: a chunk flagged CHUNK_TEXT is read with GetText, and one flagged
	/// CHUNK_VALUE with GetValue.
	/// </summary>
	public enum CHUNKSTATE
	{
		CHUNK_TEXT = 0x1,
		CHUNK_VALUE = 0x2,
		CHUNK_FILTER_OWNED_VALUE = 0x4
	}

	/// <summary>
	/// This is a union: propid and lpwstr share the pointer-aligned slot after ulKind, and ulKind decides which one is valid.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PROPSPEC
	{
		public int ulKind;
		private IntPtr _union;
		/// <summary>
		/// The getter keeps only the low 32 bits of the pointer-sized slot. For example, setting -1
		/// stores the IntPtr -1, and it reads back as -1.
		/// </summary>
		public int propid { get { return unchecked((int)_union.ToInt64()); } set { _union = new IntPtr(value); } }
		public IntPtr lpwstr { get { return _union; } set { _union = value; } }
	}
	#endregion

	#region IFilter
	[ComImportAttribute(),
	GuidAttribute("89BCB740-6119-101A-BCB7-00DD010655AF"),
	InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	interface IFilter 
	{
		[PreserveSig] IFilterReturnCode Init(IFILTER_INIT grfFlags, int cAttributes, IntPtr aAttributes, out IFILTER_FLAGS pdwFlags);
		[PreserveSig] IFilterReturnCode GetChunk(out STAT_CHUNK pStat);
		/// <summary>
		/// On input pcwcBuffer holds the buffer's capacity in characters, and on output the number
		/// of characters written.
		/// </summary>
		[PreserveSig] IFilterReturnCode GetText(ref UInt32 pcwcBuffer, [MarshalAs(UnmanagedType.LPArray), Out] char[] awcBuffer);
        [PreserveSig] int GetValue(ref System.IntPtr PropVal);
		[PreserveSig] int BindRegion(ref FILTERREGION origPos, ref Guid riid, ref object ppunk);
	}
	#endregion

	struct FILTERREGION 
	{
		public int idChunk;
		public int cwcStart;
		public int cwcExtent;
	}

	[Flags()]
	enum IFILTER_INIT
	{
		NONE = 0,
		CANON_PARAGRAPHS = 1,
		HARD_LINE_BREAKS = 2,
		CANON_HYPHENS = 4,
		CANON_SPACES = 8,
		APPLY_INDEX_ATTRIBUTES = 16,
		APPLY_CRAWL_ATTRIBUTES = 256,
		APPLY_OTHER_ATTRIBUTES = 32,
		INDEXING_ONLY = 64,
		SEARCH_LINKS = 128,
		FILTER_OWNED_VALUE_OK = 512,
	}
	
	[Flags()]
	enum IFILTER_FLAGS
	{
		IFILTER_FLAGS_OLE_PROPERTIES = 0x1
	}
	
	#region IClassFactory
	[
	ComImport(),
	Guid("00000001-0000-0000-C000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	ComVisible(false)
	]
	interface IClassFactory
	{
		/// <summary>
		/// Without PreserveSig, a failing result from CreateInstance surfaces as an exception.
		/// </summary>
		void CreateInstance
			([MarshalAs(UnmanagedType.Interface)]object pUnkOuter,
			ref Guid refiid,
			[MarshalAs(UnmanagedType.Interface)] out object ppunk);
		void LockServer(bool fLock);
	}
	#endregion
}
