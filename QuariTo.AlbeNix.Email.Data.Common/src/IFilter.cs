/*
 * Filter record in an admin folder whose entries are IFilterElem records. It has a FilterTypeEnum
 * kind (word, file or email), a read-only predefined kind, whole-word and score options with a
 * threshold, and a generic action.
 */
using System;

using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IFilter : ITableRecord
    {
        IInstallation Installation { get; }

        IAdminFolder Folder { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        FilterTypeEnum Type { get; set; }

        PredefinedFilterTypeEnum PredefinedType { get; }

        bool UseScore { get; set; }

        bool UseWholeWord { get; set; }

        int ScoreThreshold { get; set; }

        Guid DynamicUpdateGuid { get; set; }

        IGenericAction GenericAction { get; set; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
    }
}
