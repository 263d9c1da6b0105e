/*
 * Declares the standard COM IPersistPropertyBag interface so managed code can load and save an
 * object's state through a property bag. Each method uses PreserveSig, so callers get the raw
 * HRESULT back as an int.
 */
namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("37D84F60-42CB-11CE-8135-00AA004BB851")]
	public interface IPersistPropertyBag : IPersist
	{
		/// <summary>
		/// Inherited members are declared again with new because a COM interface's vtable layout
		/// follows declaration order, so reordering these methods would break calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		new int GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		new int InitNew();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Load([In] IPropertyBag pPropBag,
			[In, MarshalAs(UnmanagedType.Interface)] object pErrorLog);

		/// <summary>
		/// The two flags are marshaled as four-byte Win32 BOOL values.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Save(IPropertyBag pPropBag,
			[In, MarshalAs(UnmanagedType.Bool)] bool fClearDirty,
			[In, MarshalAs(UnmanagedType.Bool)] bool fSaveAllProperties);
	}
}
