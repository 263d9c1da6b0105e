namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The COM IPersist and IPropertyBag interfaces that IPersistPropertyBag and the sink's Load use;
	/// the SMTP service hands the sink its binding properties (SMTPVS, COMPUTER, PIPE, INSTANCE,
	/// PickupPath) through the bag.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("0000010C-0000-0000-C000-000000000046")]
	public interface IPersist
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetClassID(out Guid pClassID);
	}

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("55272A00-42CB-11CE-8135-00AA004BB851")]
	public interface IPropertyBag
	{
		void Read([In, MarshalAs(UnmanagedType.LPWStr)] string pszPropName, [In, Out] ref object pVar, [In] IntPtr pErrorLog);

		void Write([In, MarshalAs(UnmanagedType.LPWStr)] string pszPropName, [In] ref object pVar);
	}
}
