/*
 * Read-only view of one attachment: type and names, inline, embedded, nested message and zip
 * flags, raw bytes, and an untyped Reference.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEmailAttachment
    {
        string ContentType { get; }

        string DisplayName { get; }

        string ShortName { get; }

        bool IsInline { get; }

        bool IsEmbedded { get; }

        bool IsEmailMessage { get; }

        bool IsZipArchive { get; }

        byte[] Content { get; }

        object Reference { get; }
    }
}
