/*
 * Attachment name seen as file name, full path, extension and content type.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAttachmentName
    {
        string Filename { get; }

        string PathFilename { get; }

        string Extension { get; }

        string ContentType { get; }
    }
}
