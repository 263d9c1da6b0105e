/*
 * Binds the layout resource EmailTemplate.rpt to a typed Crystal Reports class. Its properties
 * give named access to the report's sections.
 */
namespace QuariTo.AlbeNix.Email.Printing
{
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;

    public class EmailTemplate : ReportClass
    {
        public override string ResourceName
        {
            get
            {
                // The fixed layout resource that the ReportClass base loads. The empty setter
                // ignores assignments.
                return "EmailTemplate.rpt";
            }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            get
            {
                // Every section property reads a fixed index, 0 through 9, from
                // ReportDefinition.Sections. The layout must keep at least ten sections in this
                // order, or the higher indices fail.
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupHeaderSection1
        {
            get
            {
                // The group headers take indices 2, 3 and 4 in the order 1, 3, 5. The names skip
                // the even numbers, but the indices stay contiguous.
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
                // Section3 sits at index 5, between the last group header and the first group
                // footer.
                return base.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                // The group footers take indices 6 and 7. For example, GroupFooterSection3 reads
                // Sections[7].
                return base.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
                // Index 9 is the last section this class exposes.
                return base.ReportDefinition.Sections[9];
            }
        }
    }
}
