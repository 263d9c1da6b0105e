using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Read-only description of one attachment; Size is in bytes and is a long, so attachments over
	/// 2 GB fit.
	/// </summary>
	public interface IAttachmentInformation
	{
		/// <summary>
		/// Gets the name of the attachment.
		/// </summary>
		/// <value>The name.</value>
		string Name
		{
			get;
		}
		/// <summary>
		/// Gets the extension.
		/// </summary>
		/// <value>The extension.</value>
		string Extension
		{
			get;
		}
		/// <summary>
		/// Gets the content type.
		/// </summary>
		/// <value>The type of the content.</value>
		string ContentType
		{
			get;
		}
		/// <summary>
		/// Gets if the attachment is inline.
		/// </summary>
		/// <value>The inline.</value>
		bool Inline
		{
			get;
		}
		/// <summary>
		/// Gets the attachment size in bytes.
		/// </summary>
		/// <value>The size.</value>
		long Size
		{
			get;
		}
	}
}
