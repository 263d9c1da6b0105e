/*
 * Wraps native RTF services for mail bodies: it compresses and decompresses RTF through stream
 * wrappers exported from mapi32, converts between RTF and plain text with a RichTextBox kept per
 * thread, and inserts or finds content in RTF through a native RtfUtils library. The constructor
 * loads one rich-edit module into a static handle shared by all instances and initialises MAPI
 * once per process, and UnloadRtfLibraries releases both. Each RtfUtils call receives that module
 * handle as its first argument. The instance flag selects the _msft or plain entry points, and the
 * pointer size selects RtfUtils.dll or RtfUtils_x64.dll. The two insert methods retry failed
 * native calls, while the two find methods do not.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	using QuariTo.Common;
	using System;
	using System.IO;
	using System.Runtime.InteropServices;

	public class RtfUtilsOld : IDisposable
	{
		/// <summary>
		/// Module handles returned by LoadLibrary and shared by every instance in the process. Each
		/// stays IntPtr.Zero until a constructor asks for that library, and it is passed as the
		/// first argument to the RtfUtils entry points.
		/// </summary>
		static private IntPtr hRtfLibMSFT = IntPtr.Zero;
		static private IntPtr hRtfLib20 = IntPtr.Zero;
		/// <summary>
		/// Set by the first constructor, so later instances skip MapiInit. UnloadRtfLibraries calls
		/// MapiDeinit only while it is set.
		/// </summary>
		static private bool bMapiHasInited = false;

		/// <summary>
		/// Fixed per instance: true selects MSFTEDIT.DLL and the _msft entry points, false selects
		/// RICHED20.DLL and the plain entry points.
		/// </summary>
		private bool _useMSFTEFIT;

		#region dll interop

		/// <summary>
		/// The mapi32 functions are bound by export ordinal, not by name. The 32 and 64 bit wrap
		/// functions are separate imports, and callers choose one by platform.
		/// </summary>
		[DllImport("mapi32.dll", EntryPoint = "#33", SetLastError = true)]
		private static extern int MapiInit(int reserved);

		[DllImport("mapi32.dll", EntryPoint = "#34", SetLastError = true)]
		private static extern int MapiDeinit();

		[DllImport("mapi32.dll", EntryPoint = "#186", SetLastError = true)]
		static extern int MapiWrapStream32(
			System.Runtime.InteropServices.ComTypes.IStream input,
			uint flags,
			out System.Runtime.InteropServices.ComTypes.IStream output
			);

		[DllImport("mapi32.dll", EntryPoint = "#185", SetLastError = true)]
		static extern int MapiWrapStream64(
			System.Runtime.InteropServices.ComTypes.IStream input,
			uint flags,
			out System.Runtime.InteropServices.ComTypes.IStream output
			);

		[DllImport("kernel32.dll")]
		private static extern IntPtr LoadLibrary(string lpFileName);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool FreeLibrary(IntPtr hModule);

		/// <summary>
		/// Each RtfUtils entry point is declared twice, once against RtfUtils.dll and once against
		/// RtfUtils_x64.dll, because a process can only load the DLL that matches its pointer size.
		/// Callers choose between them with IntPtr.Size.
		/// </summary>
		[DllImport("RtfUtils.dll", EntryPoint = "rtf_rtf_insert")]
		private static extern int rtf_rtf_insert_oldRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_rtf_insert")]
		private static extern int rtf_rtf_insert_oldRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils.dll", EntryPoint = "rtf_text_insert")]
		private static extern int rtf_text_insert_oldRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_text_insert")]
		private static extern int rtf_text_insert_oldRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils.dll", EntryPoint = "rtf_text_find")]
		private static extern int rtf_text_find_oldRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_text_find")]
		private static extern int rtf_text_find_oldRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		[DllImport("RtfUtils.dll", EntryPoint = "rtf_text_findex")]
		private static extern int rtf_text_findex_oldRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_text_findex")]
		private static extern int rtf_text_findex_oldRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		/// <summary>
		/// The _msft exports have the same signatures as the ones above and are used when the
		/// instance was created for MSFTEDIT.DLL.
		/// </summary>
		[DllImport("RtfUtils.dll", EntryPoint = "rtf_rtf_insert_msft")]
		private static extern int rtf_rtf_insert_newRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_rtf_insert_msft")]
		private static extern int rtf_rtf_insert_newRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils.dll", EntryPoint = "rtf_text_insert_msft")]
		private static extern int rtf_text_insert_newRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_text_insert_msft")]
		private static extern int rtf_text_insert_newRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr insert,
				[MarshalAs(UnmanagedType.I4)] int insertlen,
				[MarshalAs(UnmanagedType.I4)] int pos,
				out IntPtr output,
				[MarshalAs(UnmanagedType.I4)] out int outputlen
			);

		[DllImport("RtfUtils.dll", EntryPoint = "rtf_text_find_msft")]
		private static extern int rtf_text_find_newRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_text_find_msft")]
		private static extern int rtf_text_find_newRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		[DllImport("RtfUtils.dll", EntryPoint = "rtf_text_findex_msft")]
		private static extern int rtf_text_findex_newRtfLib_x32
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		[DllImport("RtfUtils_x64.dll", EntryPoint = "rtf_text_findex_msft")]
		private static extern int rtf_text_findex_newRtfLib_x64
			(
				IntPtr rtflib,
				IntPtr rtf,
				[MarshalAs(UnmanagedType.I4)] int rtflen,
				IntPtr find,
				[MarshalAs(UnmanagedType.I4)] out int output
			);

		#endregion


		/// <summary>
		/// Defaults to MSFTEDIT.DLL and the _msft entry points.
		/// </summary>
		public RtfUtilsOld()
			: this(true)
		{
		}

		public RtfUtilsOld(bool useMSFTEFIT)
		{
			_useMSFTEFIT = useMSFTEFIT;
			// A library is loaded only while its handle is still zero, so repeated construction
			// loads each one at most once. A failed LoadLibrary leaves the handle at zero, and the
			// next constructor that needs it tries again.
			if (_useMSFTEFIT && hRtfLibMSFT == IntPtr.Zero)
			{
				hRtfLibMSFT = LoadLibrary("MSFTEDIT.DLL");
			}

			if (!_useMSFTEFIT && hRtfLib20 == IntPtr.Zero)
			{
				hRtfLib20 = LoadLibrary("RICHED20.DLL");
			}

			// The flag is set before MapiInit runs, so initialisation is attempted once per
			// process whatever MapiInit returns.
			if (!bMapiHasInited)
			{
				bMapiHasInited = true;
				MapiInit(0);
			}

		}


		/// <summary>
		/// Frees whichever rich-edit modules were loaded and deinitialises MAPI if a constructor
		/// initialised it.
		/// </summary>
		public static void UnloadRtfLibraries()
		{
			if (hRtfLibMSFT != IntPtr.Zero)
			{
				FreeLibrary(hRtfLibMSFT);
			}

			if (hRtfLib20 != IntPtr.Zero)
			{
				FreeLibrary(hRtfLib20);
			}

			if (bMapiHasInited)
			{
				MapiDeinit();
			}
		}


		/// <summary>
		/// There is nothing to release per instance. The native modules and the MAPI state are
		/// static and are released only through UnloadRtfLibraries.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Returns null for null input. Otherwise it reads the compressed bytes through a
		/// MAPI-wrapped stream and collects what that stream yields, 4096 bytes per read.
		/// </summary>
		public byte[] DecompressRtf(byte[] compressedRtf, bool trimTrailingNull)
		{
			if (compressedRtf == null)
			{
				return null;
			}

			// wrap stream
			using (var decompressedRtfStream = new MemoryStream())
			{
				// Exposes the managed MemoryStream as a COM IStream so that mapi32 can read the
				// compressed bytes from it.
				var wrappedComprRtfStream = new IStreamWrapper(new MemoryStream(compressedRtf));

				System.Runtime.InteropServices.ComTypes.IStream wrappedStream = null;

				switch(PlatformDetection.Platform)
				{
					case PlatformTypeEnum.x64:
						// Reads from the returned wrapper produce the bytes this method returns.
						// CompressRtf passes 1 here instead of 0 and writes into its wrapper
						// rather than reading from it.
						MapiWrapStream64(wrappedComprRtfStream, 0, out wrappedStream);
						break;
					default:
						MapiWrapStream32(wrappedComprRtfStream, 0, out wrappedStream);
						break;
				}

				// NetStreamWrapper lets the COM stream be read with Stream.Read. A read that
				// returns 0 bytes ends the loop.
				using (var stream = new NetStreamWrapper(wrappedStream))
				{
					var bytes = new byte[4096];
					int numBytesRead;
					while (true)
					{
						numBytesRead = stream.Read(bytes, 0, bytes.Length);
						if (numBytesRead == 0)
						{
							break;
						}
						else
						{
							decompressedRtfStream.Write(bytes, 0, numBytesRead);
						}
					}

					// Only the final byte is checked. A 500-byte result ending in 0 becomes 499
					// bytes, and a result ending in any other byte is left unchanged. The
					// 4096-byte read buffer is reused to hold that one byte.
					if (trimTrailingNull && decompressedRtfStream.Length > 0)
					{
						//trim last null character
						decompressedRtfStream.Seek(-1, SeekOrigin.End);
						decompressedRtfStream.Read(bytes, 0, 1);
						if (bytes[0] == 0)
						{
							decompressedRtfStream.SetLength(decompressedRtfStream.Length-1);
						}
					}

					// Releases the COM stream returned by mapi32 before the wrapper around it is
					// disposed.
					Marshal.ReleaseComObject(wrappedStream);
				}

				return decompressedRtfStream.ToArray();
			}
		}

		/// <summary>
		/// Writes the RTF into a MAPI wrapper over an empty memory stream and commits it. It then
		/// rewinds that memory stream and reads the compressed bytes back out in chunks of up to
		/// 30000 bytes.
		/// </summary>
		public byte[] CompressRtf(byte[] decompressedRtf, bool addTrailingNull)
		{
			using (var compressedRtfStream = new MemoryStream())
			{
				// Starts empty, because the wrapper created below writes its output into this
				// stream.
				var wrappedDecomprRtfStream = new IStreamWrapper(new MemoryStream());

				System.Runtime.InteropServices.ComTypes.IStream wrappedStream = null;

				switch(PlatformDetection.Platform)
				{
					case PlatformTypeEnum.x64:
						MapiWrapStream64(wrappedDecomprRtfStream, 1, out wrappedStream);
						break;
					default:
						MapiWrapStream32(wrappedDecomprRtfStream, 1, out wrappedStream);
						break;
				}

				// Eight bytes of unmanaged memory serve as the written-count pointer for Write and
				// as the new-position pointer for Seek. They are freed once both calls are done.
				var pcbWritten = Marshal.AllocCoTaskMem(8);
				// A new array is zero-filled, so with addTrailingNull a 10-byte input becomes 11
				// bytes whose last byte is 0.
				var data = new byte[decompressedRtf.Length + (addTrailingNull ? 1 : 0)];
				decompressedRtf.CopyTo(data, 0);
				wrappedStream.Write(data, data.Length, pcbWritten);
				// The wrapper is committed and released before the underlying stream is read back,
				// so that what it produced has reached that stream first.
				wrappedStream.Commit(2);
				Marshal.ReleaseComObject(wrappedStream);

				Marshal.WriteInt64(pcbWritten, 0);
				// Offset 0 from origin 0 (the start) rewinds the underlying memory stream, whose
				// position the writes left at the end.
				wrappedDecomprRtfStream.Seek(0, 0, pcbWritten);
				Marshal.FreeCoTaskMem(pcbWritten);

				// now read out wrappedDecomprRtfStream into compressedRtfStream
				using (var stream = new NetStreamWrapper(wrappedDecomprRtfStream))
				{
					var bytes = new byte[30000];
					int numBytesRead;
					while (true)
					{
						numBytesRead = stream.Read(bytes, 0, bytes.Length);
						if (numBytesRead == 0)
						{
							break;
						}
						else
						{
							compressedRtfStream.Write(bytes, 0, numBytesRead);
						}
					}
				}
				return compressedRtfStream.ToArray();
			}
		}


		/// <summary>
		/// Plain string replacement applied to every occurrence of the two control words, and input
		/// without them is returned unchanged. For example, \ansicpg1252 becomes
		/// \ansicpg1252\fromtext followed by a space, and \lang1033 becomes \lang1033\plain.
		/// </summary>
		public string RtfContentToPlainRtf(string rtf)
		{
			// add a space after \fromtext
			var plainRtf = rtf;
			// The trailing space ends the inserted control word, so it cannot run into the
			// characters that follow it in the RTF.
			plainRtf = plainRtf.Replace("\\ansicpg1252", "\\ansicpg1252\\fromtext ");
			plainRtf = plainRtf.Replace("\\lang1033", "\\lang1033\\plain");

			return plainRtf;
		}
		#region RtfBox (instance to avoid callbacks on unterminated windows)

		/// <summary>
		/// ThreadStatic gives each thread its own RichTextBox. A field initializer would run only
		/// for the first thread, so the getter creates the control when it is null.
		/// </summary>
		[ThreadStatic]
		private static System.Windows.Forms.RichTextBox _safeRtfBox;

		private static System.Windows.Forms.RichTextBox SafeRtfBox
		{
			get
			{
				if (_safeRtfBox == null)
				{
					_safeRtfBox = new System.Windows.Forms.RichTextBox();
				}
				return _safeRtfBox;
			}
		}

		#endregion


		/// <summary>Converts RTF content to RTF plain text</summary>
		public string RtfToPlain(string rtf)
		{
			// threadsafe version
			SafeRtfBox.Rtf = rtf;
			// Setting Rtf makes the control parse the markup, and Text then returns the content
			// without formatting. Both steps use the calling thread's own control.
			return SafeRtfBox.Text;
		}

		/// <summary>Converts plain text to an RTF with a single paragraph</summary>
		public string PlainToRtf(string plainText)
		{
			// The control generates the RTF itself, so the header and font table of the result
			// come from the RichTextBox, not from the caller.
			SafeRtfBox.Text = plainText;
			return SafeRtfBox.Rtf;
		}

		#region rtflibrary wrapper

		/// <summary>
		/// Returns rtf itself when insert is null or empty. Otherwise it pins both arrays, calls
		/// the native insert for the current pointer size and library choice, and copies the native
		/// output into a managed array, retrying on any failure.
		/// </summary>
		public byte[] rtf_rtf_insert(byte[] rtf, byte[] insert, int position)
		{
			if (insert == null || insert.Length == 0) { return rtf; }

			int retryCount = 0;
			for (; ; )
			{
				// The arrays are pinned so the GC cannot move them while native code reads them
				// through raw addresses. The handles are freed in finally on every attempt,
				// including failed ones.
				GCHandle hRtf = GCHandle.Alloc(rtf, GCHandleType.Pinned);
				GCHandle hInsert = GCHandle.Alloc(insert, GCHandleType.Pinned);
				try
				{
					IntPtr output = IntPtr.Zero;
					int outputlen = 0;
					int rtflibOutput = 0;
					var intptrSizeForCurProc = System.IntPtr.Size;

					switch (intptrSizeForCurProc)
					{
						case 8:
							if (_useMSFTEFIT)
							{
								rtflibOutput = rtf_rtf_insert_newRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							else
							{
								rtflibOutput = rtf_rtf_insert_oldRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							break;
						default:
							if (_useMSFTEFIT)
							{
								rtflibOutput = rtf_rtf_insert_newRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							else
							{
								rtflibOutput = rtf_rtf_insert_oldRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							break;
					}

					// A nonzero code or a null output throws here, but the bare catch below
					// swallows it, so it only triggers another attempt. Callers never see these
					// messages.
					if (rtflibOutput != 0)
					{
						throw new Exception(string.Format("RtfUtils returned error code ({0}) (RetryCount:{1})", rtflibOutput, retryCount));
					}

					if (output != IntPtr.Zero)
					{
						// Copies outputlen bytes one at a time from native memory, then frees the
						// native buffer with FreeCoTaskMem before returning.
						var buf = new byte[outputlen];
						for (var i = 0; i < outputlen; i++)
						{
							buf[i] = Marshal.ReadByte(output, i);
						}
						Marshal.FreeCoTaskMem(output);
						return buf;
					}
					else
					{
						throw new Exception(string.Format("output is null from RtfUtils (RetryCount:{0})", retryCount));
					}
				}
				// eat all exceptions due to native ouput
				catch { }
				finally
				{
					hRtf.Free();
					hInsert.Free();
				}
				// Traced: at retryCount 0 and 1 the check fails and the count increments, and at 2
				// the loop exits. That gives three attempts in all, with a 250 ms pause after each
				// failure, including the last.
				System.Threading.Thread.Sleep(250);
				if (retryCount++ >= 2) { break; }
			}
			// Reached only after all three attempts have failed. The native error code is not
			// included in this message.
			throw new Exception("Failed to merge RTF and RTF content");
		}

		/// <summary>
		/// Uses the same pinning, dispatch, byte copy and three-attempt retry as rtf_rtf_insert,
		/// but calls the text_insert entry points. It also returns rtf unchanged for a null or
		/// empty insert.
		/// </summary>
		public byte[] rtf_text_insert(byte[] rtf, byte[] insert, int position)
		{
			if (insert == null || insert.Length == 0) { return rtf; }

			int retryCount = 0;
			for (; ; )
			{
				GCHandle hRtf = GCHandle.Alloc(rtf, GCHandleType.Pinned);
				GCHandle hInsert = GCHandle.Alloc(insert, GCHandleType.Pinned);
				try
				{
					IntPtr output = IntPtr.Zero;
					int outputlen = 0;
					int rtflibOutput = 0;
					var intptrSizeForCurProc = System.IntPtr.Size;

					switch (intptrSizeForCurProc)
					{
						case 8:
							if (_useMSFTEFIT)
							{
								rtflibOutput = rtf_text_insert_newRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							else
							{
								rtflibOutput = rtf_text_insert_oldRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							break;
						default:
							if (_useMSFTEFIT)
							{
								rtflibOutput = rtf_text_insert_newRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							else
							{
								rtflibOutput = rtf_text_insert_oldRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hInsert.AddrOfPinnedObject(), insert.Length, position, out output, out outputlen);
							}
							break;
					}

					if (rtflibOutput != 0)
					{
						throw new Exception(string.Format("RtfUtils returned error code ({0}) (RetryCount:{1})", rtflibOutput, retryCount));
					}

					if (output != IntPtr.Zero)
					{
						var buf = new byte[outputlen];
						for (var i = 0; i < outputlen; i++)
						{
							buf[i] = Marshal.ReadByte(output, i);
						}
						Marshal.FreeCoTaskMem(output);
						return buf;
					}
					else
					{
						throw new Exception(string.Format("output is null from RtfUtils (RetryCount:{0})", retryCount));
					}
				}
				// eat all exceptions due to native ouput
				catch { }
				finally
				{
					hRtf.Free();
					hInsert.Free();
				}
				System.Threading.Thread.Sleep(250);
				if (retryCount++ >= 2) { break; }
			}
			throw new Exception("Failed to merge RTF and text content");
		}

		/// <summary>
		/// Makes a single attempt with no retry. A nonzero native code is thrown to the caller
		/// after both pins are released. Only the address of find is passed, with no length, and
		/// the result is the index the native call wrote.
		/// </summary>
		public int rtf_text_find(byte[] rtf, byte[] find)
		{
			int output = -1;
			GCHandle hRtf = GCHandle.Alloc(rtf, GCHandleType.Pinned);
			GCHandle hFind = GCHandle.Alloc(find, GCHandleType.Pinned);
			try
			{
				int index = 0;
				int rtflibOutput = 0;
				var intptrSizeForCurProc = System.IntPtr.Size;

				switch (intptrSizeForCurProc)
				{
					case 8:
						if (_useMSFTEFIT)
						{
							rtflibOutput = rtf_text_find_newRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						else
						{
							rtflibOutput = rtf_text_find_oldRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						break;
					default:
						if (_useMSFTEFIT)
						{
							rtflibOutput = rtf_text_find_newRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						else
						{
							rtflibOutput = rtf_text_find_oldRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						break;
				}

				if (rtflibOutput != 0)
				{
					throw new Exception(string.Format("RtfUtils returned error code ({0})", rtflibOutput));
				}
				// output keeps its starting -1 only on paths that throw, so a normal return
				// carries the native index.
				output = index;
			}
			finally
			{
				hRtf.Free();
				hFind.Free();
			}
			return output;
		}

		/// <summary>
		/// Same structure and error handling as rtf_text_find, but it calls the findex entry points
		/// instead.
		/// </summary>
		public int rtf_text_findex(byte[] rtf, byte[] find)
		{
			int output = -1;
			GCHandle hRtf = GCHandle.Alloc(rtf, GCHandleType.Pinned);
			GCHandle hFind = GCHandle.Alloc(find, GCHandleType.Pinned);
			try
			{
				int index = 0;
				int rtflibOutput = 0;
				var intptrSizeForCurProc = System.IntPtr.Size;

				switch (intptrSizeForCurProc)
				{
					case 8:
						if (_useMSFTEFIT)
						{
							rtflibOutput = rtf_text_findex_newRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						else
						{
							rtflibOutput = rtf_text_findex_oldRtfLib_x64(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						break;
					default:
						if (_useMSFTEFIT)
						{
							rtflibOutput = rtf_text_findex_newRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						else
						{
							rtflibOutput = rtf_text_findex_oldRtfLib_x32(_useMSFTEFIT ? hRtfLibMSFT : hRtfLib20, hRtf.AddrOfPinnedObject(), rtf.Length, hFind.AddrOfPinnedObject(), out index);
						}
						break;
				}

				if (rtflibOutput != 0)
				{
					throw new Exception(string.Format("RtfUtils returned error code ({0})", rtflibOutput));
				}
				output = index;
			}
			finally
			{
				hRtf.Free();
				hFind.Free();
			}
			return output;
		}
		#endregion rtflibrary wrapper

	}
}
