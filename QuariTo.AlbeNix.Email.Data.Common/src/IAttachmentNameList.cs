/*
 * Gathers attachment file names through Add and renders them as text in a chosen
 * AttachmentListTypeEnum layout.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAttachmentNameList
    {
        IEnumerable<IAttachmentName> Items { get; }

        void Add(string filename);

        string Format(AttachmentListTypeEnum type);
    }
}
