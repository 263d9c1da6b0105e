/*
 * Binds the ja layout resource EmailTemplate.ja.rpt to a typed Crystal Reports class. Its
 * properties expose the report's sections by name.
 */
namespace QuariTo.AlbeNix.Email.Printing
{
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;

    public class EmailTemplateja : ReportClass
    {
        public override string ResourceName
        {
            get
            {
                // This is the resource name the ReportClass base loads from. Written values are
                // thrown away by the empty setter.
                return "EmailTemplate.ja.rpt";
            }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            get
            {
                // Each section property is a fixed index into ReportDefinition.Sections, running
                // from 0 to 9. The ja layout must therefore have at least ten sections in this
                // order.
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                // GroupHeaderSection1, 3 and 5 map to indices 2, 3 and 4. The numbering in the
                // names differs from the positions.
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupHeaderSection5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                // Section3 is index 5, after the group headers and before the group footers.
                return base.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                // The footers use indices 6 and 7, so GroupFooterSection1 is Sections[6].
                return base.ReportDefinition.Sections[6];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupFooterSection3
        {
            get
            {
                return base.ReportDefinition.Sections[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Sections[9] is the highest index read, so a layout with fewer sections throws
                // here.
                return base.ReportDefinition.Sections[9];
            }
        }
    }
}
