/*
 * Describes a template record: folder, name, description, type, format and body orientation, plus
 * subject, HTML, RTF and plain-text bodies, each paired with its own text encoding. It also
 * carries a default font with its color and options, and creation and modification stamps. Two
 * ToSerializableTemplate overloads turn it into a serializable form. The caller supplies the log,
 * merge field table, rule user and component options, and chooses whether merge fields and HTML
 * image links are translated against a base path. The second overload also takes a CultureInfo.
 */
using System;
using System.Drawing;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public interface ITemplate : ITableRecord {
        IInstallation               Installation            { get; }
        IAdminFolder                Folder                  { get; set; }
        string                      Name                    { get; set; }
        string                      Description             { get; set; }
        TemplateTypeEnum            Type                    { get; set; }
        TemplateFormatEnum          Format                  { get; set; }
        TemplateBodyOrientationEnum BodyOrientation         { get; set; }

        System.Text.Encoding        SubjectEncoding         { get; set; }
        System.Text.Encoding        HtmlEncoding            { get; set; }
        System.Text.Encoding        RtfEncoding             { get; set; }
        System.Text.Encoding        PlainEncoding           { get; set; }
        
        string                      Subject                 { get; set; }
        string                      Html                    { get; set; }
        string                      Rtf                     { get; set; }
        string                      Plain                   { get; set; }

        TemplateFontOptionsEnum     FontOptions             { get; set; }    // Font options | the type of font
        Font                        Font                    { get; set; }    // The Default font
        Color                       FontColor               { get; set; }    // The color of default font

        IUserModification           Created                 { get; }
        IUserModification           LastModified            { get; }
    
        /// <summary>
        /// The two booleans sit far apart in a long positional list, with options between them, so
        /// swapping translateMergeFields and translateHtmlImageLinks still compiles.
        /// </summary>
        ISerializableTemplate ToSerializableTemplate(bool translateMergeFields, Log log, TableMergeField tmf, IRuleUser user, IComponentOptions options, bool translateHtmlImageLinks, string basePath);
        ISerializableTemplate ToSerializableTemplate(bool translateMergeFields, Log log, TableMergeField tmf, IRuleUser user, IComponentOptions options, bool translateHtmlImageLinks, string basePath, System.Globalization.CultureInfo culture);
    }
}
