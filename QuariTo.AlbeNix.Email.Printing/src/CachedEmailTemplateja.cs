/*
 * Supplies the cached-report wrapper that Crystal Reports caching uses for the ja variant of the
 * email template, EmailTemplateja. It reports fixed cache settings and returns a new report on
 * each CreateReport call.
 */
namespace QuariTo.AlbeNix.Email.Printing
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedEmailTemplateja : Component, ICachedReport
    {
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // The library default timeout is returned, and the setter discards anything
                // written to it.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // The report is always reported as cacheable, and the empty setter drops assigned
                // values.
                return true;
            }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Each call returns a new EmailTemplateja that takes this component's Site.
            EmailTemplateja report = new EmailTemplateja();
            report.Site = base.Site;
            return report;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null means no request-specific cache key is offered.
            return null;
        }
    }
}
