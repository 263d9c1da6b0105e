/*
 * Provides a user control that shows a week as a grid of seven day rows by 24, 48 or 96 time
 * columns, where the user switches cells on and off. Each cell is a Label whose Tag holds its bool
 * state and whose Name encodes its row and column. ShowGrid builds the labels from the
 * ScheduleWeek in g_week, and GetSchedule reads the labels back into a new ScheduleWeek. Clicking
 * a row header, a column header or the corner flips groups of cells, and a mouse press and release
 * flips every cell in the dragged rectangle. ScheduleDay and ScheduleWeek write and read the
 * schedule as XML using id-indexed Hour and Day elements.
 */
#region Using directives

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using Xceed.Editors;
using QuariTo.Common;
using QuariTo.Editor.Resources;

#endregion

namespace QuariTo.Editor
{
    public class DateTimePickerWF : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each value is the number of grid columns per hour, and ShowGrid and GetSchedule use it
        /// as a multiplier. For example, QuarterHour gives 24 * 4 = 96 columns per day row.
        /// </summary>
        [Serializable()]
        public enum ScheduleInterval
        {
            FullHour = 1,
            HalfHour = 2,
            QuarterHour = 4
        }

        /// <summary>
        /// Values 0 to 6 match the Days array index and the grid row order that ShowGrid uses,
        /// where Monday is row 0 and Sunday is row 6.
        /// </summary>
        [Serializable()]
        public enum ScheduleDayEnum
        {
            Monday = 0,
            Tuesday = 1,
            Wednesday = 2,
            Thursday = 3,
            Friday = 4,
            Saturday = 5,
            Sunday = 6
        }

        /// <summary>
        /// Holds four flags for one hour, one per quarter. A coarser grid interval sets or reads
        /// only some of them; see ShowGrid and GetSchedule for the mapping.
        /// </summary>
        [Serializable()]
        public class ScheduleHour
        {
            bool _zeroToFifteen = false;
            bool _fifteenToThirty = false;
            bool _thrirtyToFortyFive = false;
            bool _fortyFiveToZero = false;

            public ScheduleHour() 
            {
                _zeroToFifteen = false;
                _fifteenToThirty = false;
                _thrirtyToFortyFive = false;
                _fortyFiveToZero = false;
            }

            public bool ZeroToFifteen
            {
                get
                {
                    return _zeroToFifteen;
                }
                set
                {
                    _zeroToFifteen = value;
                }
            }

            public bool FifteenToThirty
            {
                get
                {
                    return _fifteenToThirty;
                }
                set
                {
                    _fifteenToThirty = value;
                }
            }

            public bool ThrirtyToFortyFive
            {
                get
                {
                    return _thrirtyToFortyFive;
                }
                set
                {
                    _thrirtyToFortyFive = value;
                }
            }

            public bool FortyFiveToZero
            {
                get
                {
                    return _fortyFiveToZero;
                }
                set
                {
                    _fortyFiveToZero = value;
                }
            }

        }

        /// <summary>
        /// Holds the 24 hours of one day; the array index is the hour of day, 0 to 23. Implements
        /// IXmlSerializable, so XmlSerializer calls ReadXml and WriteXml here instead of using
        /// reflection.
        /// </summary>
        [Serializable()]
        public class ScheduleDay : IXmlSerializable
        {
            /// <summary>
            /// The constructor fills every slot, so code that indexes Hours never sees a null
            /// entry.
            /// </summary>
            public ScheduleHour[] Hours = new ScheduleHour[24];

            public ScheduleDay()
            {
                for (int i = 0; i < Hours.Length; i++) Hours[i] = new ScheduleHour();
            }

            /// <summary>
            /// Returns null, so the XML shape is defined only by ReadXml and WriteXml.
            /// </summary>
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Reads a sequence of Hour elements and copies each one's child values into Hours at
            /// the index given by its id attribute. Elements with other names are skipped. A
            /// non-numeric id makes XmlConvert.ToInt32 throw a FormatException, and an id outside 0
            /// to 23 throws IndexOutOfRangeException. Hours whose elements are absent keep their
            /// constructor value of all quarters false.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(ScheduleDay));
                int i;

                // Nothing is read unless the reader is on an element.
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader chunk = new XmlChunkReader(reader))
                    {
                        while (chunk.MoveToContent() == XmlNodeType.Element)
                        {
                            // The loop runs while the chunk is positioned on an element and stops
                            // at the first end tag or non-element content. ReadEndElement then
                            // consumes the enclosing end tag.
                            switch (chunk.Name)
                            {
                                case "Hour":

                                    // attempt to parse the index
                                    if (chunk.MoveToAttribute("id"))
                                    {
                                        // The id is the hour of day and is used directly as the
                                        // array index.
                                        i = XmlConvert.ToInt32(chunk.Value);

                                        // reset back to Element
                                        if (reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            // XmlSerializationUtils fills the existing
                                            // ScheduleHour in place instead of replacing the array
                                            // slot.
                                            XmlSerializationUtils.PopulateObject(chunk, Hours[i]);
                                        }
                                    }
                                    break;
                                default:
                                    chunk.Skip();
                                    break;
                            }
                        }
                        chunk.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes all 24 hours in order, each as an Hour element with an id attribute and four
            /// child elements. XmlConvert writes the bools as lowercase "true" or "false". The
            /// child element names, including the spelling ThrirtyToFortyFive, are the names
            /// ReadXml must find when it fills each ScheduleHour back in.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(ScheduleHour));

                using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
                {
                    for (int iHour = 0; iHour < Hours.Length; iHour++)
                    {
                        chunk.WriteStartElement("Hour");
                        chunk.WriteAttributeString("id", XmlConvert.ToString(iHour));
                        chunk.WriteElementString("ZeroToFifteen", XmlConvert.ToString(Hours[iHour].ZeroToFifteen));
                        chunk.WriteElementString("FifteenToThirty", XmlConvert.ToString(Hours[iHour].FifteenToThirty));
                        chunk.WriteElementString("ThrirtyToFortyFive", XmlConvert.ToString(Hours[iHour].ThrirtyToFortyFive));
                        chunk.WriteElementString("FortyFiveToZero", XmlConvert.ToString(Hours[iHour].FortyFiveToZero));
                        chunk.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Holds seven ScheduleDay entries indexed in ScheduleDayEnum order, so Days[0] is Monday.
        /// This is the object the control exposes through its Week property.
        /// </summary>
        [Serializable()]
        public class ScheduleWeek : IXmlSerializable
        {
            /// <summary>
            /// The constructor fills every slot, so ShowGrid can index any day without a null
            /// check.
            /// </summary>
            public ScheduleDay[] Days = new ScheduleDay[7];

            public ScheduleWeek()
            {
                for (int i = 0; i < Days.Length; i++) Days[i] = new ScheduleDay();
            }

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Reads Day elements and replaces Days[id] with a ScheduleDay deserialized from the
            /// ScheduleDay element nested inside that Day. Other elements are skipped. A Day that
            /// has no nested ScheduleDay leaves its slot unchanged. An id outside 0 to 6 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(ScheduleDay));
                int i;

                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader chunk = new XmlChunkReader(reader))
                    {
                        while (chunk.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (chunk.Name)
                            {
                                case "Day":

                                    // attempt to parse the index
                                    if (chunk.MoveToAttribute("id"))
                                    {
                                        // The id attribute holds the day index that WriteXml
                                        // wrote, from 0 (Monday) to 6 (Sunday).
                                        i = XmlConvert.ToInt32(chunk.Value);

                                        // reset back to Element
                                        if (reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            // Moves down to the nested ScheduleDay element, which
                                            // is the root element XmlSerializer writes for that
                                            // type in WriteXml.
                                            if (reader.ReadToDescendant("ScheduleDay"))
                                                Days[i] = (ScheduleDay)xmlSer.Deserialize(chunk);
                                        }
                                    }
                                    break;
                                default:
                                    chunk.Skip();
                                    break;
                            }
                        }
                        chunk.ReadEndElement();
                    }

                }
            }

            /// <summary>
            /// For each of the seven days, writes a Day element with its id and nests the
            /// serializer output for that ScheduleDay inside it. The serializer in turn calls
            /// ScheduleDay.WriteXml, which produces the Hour elements.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(ScheduleDay));

                using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
                {
                    for (int iDay = 0; iDay < Days.Length; iDay++)
                    {
                        chunk.WriteStartElement("Day");
                        chunk.WriteAttributeString("id", XmlConvert.ToString(iDay));
                        xmlSer.Serialize(chunk, Days[iDay]);
                        chunk.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// A temporary record of one grid cell that GetSchedule builds from a label's name and Tag
        /// before mapping the cell back into a ScheduleWeek.
        /// </summary>
        [Serializable()]
        public class ScheduleGridItem
        {
            public int column = 0;
            public int row = 0;
            public bool selected = false;
        }

        #region Private Members/Fields

        /// <summary>
        /// Designer-created layout controls. panelParent scrolls, and panelClient inside it holds
        /// every grid label that ShowGrid creates. The other panels only space out the legend and
        /// the interval combo box.
        /// </summary>
        private Panel panelOptionsLeft;
        private Label lblInterval;
        private Panel panelOptionsSep1;
        private Panel panel4;
        private Panel panel7;
        private Panel panel1;
        private Label lblLegend;
        private Label lblEnabled;
        private Panel panel2;
        private Panel panel3;
        private Panel panel9;
        private Panel panel10;
        private WinPanel panelParent;
        private WinPanel panelClient;
        private WinComboBox comboInterval;
        private Panel panelOptionsNew;
        private WinButton dropDownButton1;
        private Panel panel5;
        private Panel panel6;
        private Panel panel8;
        private Label lblDisabled;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The interval the grid is currently drawn at. GetSchedule relies on it to know how
        /// columns map to quarters, so it must always match the labels currently in panelClient.
        /// </summary>
        private ScheduleInterval g_interval = ScheduleInterval.FullHour;
        /// <summary>
        /// Set on a left-button press over a cell and checked by GridItemLabel_MouseUp before it
        /// applies a drag selection.
        /// </summary>
        private bool g_mousedown = false;
        /// <summary>
        /// Screen coordinates of the drag start. MouseUp ignores the drag when either coordinate is
        /// 0, and it overwrites this point while putting the rectangle's corners in order.
        /// </summary>
        private Point g_mousestart = new Point(0, 0);

        /// <summary>
        /// The unselected colors that ShowGrid alternates between. Even-numbered columns get color
        /// 1 and odd-numbered columns get color 2, because odd_hour starts true at column 0 and
        /// flips after every cell.
        /// </summary>
        private Color g_unselected_color_1 = Color.White;
        private Color g_unselected_color_2 = Color.WhiteSmoke;

        /// <summary>
        /// The selected counterparts of the two unselected colors. The toggle handlers swap color 1
        /// with selected color 1 and color 2 with selected color 2, which keeps each column's
        /// shading.
        /// </summary>
        private Color g_selected_color_1 = Color.LightSkyBlue;
        private Color g_selected_color_2 = Color.DeepSkyBlue;

        /// <summary>
        /// The last schedule pushed into or pulled out of the grid. Between captures, the labels'
        /// Tags are the live state, not this object.
        /// </summary>
        private ScheduleWeek g_week = new ScheduleWeek();

        private bool g_loading = false; // suppresses the combo box selection handling while loading
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the control with "en" as the resource language.
        /// </summary>
        public DateTimePickerWF() : this("en")
        {
         
        }
        public DateTimePickerWF(string language)
        {
            // Set before InitializeComponent so that neither the designer's combo setup nor the
            // SelectedIndex change below runs the Interval setter before the grid exists.
            g_loading = true;
            InitializeComponent();

            // Sets the language used by every ResourceUtils.GetString call that follows, including
            // the day names that ShowGrid reads.
            ResourceUtils.Language = language;
            ResourceUtils.UpdateFont(this);

            lblLegend.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_LBLLEGEND");
            lblEnabled.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_LBLENABLED");
            lblDisabled.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_LBLDISABLED");

            lblInterval.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_LBLINTERVAL");

            // Replaces the designer's fixed English items with localized ones. The order, full
            // hour then half hour then quarter hour, must match the index switch in the Interval
            // setter and in comboInterval_SelectedIndexChanged.
            comboInterval.Items.Clear();
            comboInterval.Items.Add(new object[] { ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_COMBOINTERVAL_FULLHOUR") });
            comboInterval.Items.Add(new object[] { ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_COMBOINTERVAL_HALFHOUR") });
            comboInterval.Items.Add(new object[] { ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_COMBOINTERVAL_QUARTERHOUR") });
            comboInterval.SelectedIndex = 0;

            ResourceUtils.EnsureControlWidth(lblEnabled);
            ResourceUtils.EnsureControlWidth(lblDisabled);
            // Widens the Disabled label by a further 5 pixels after it has been sized to fit its
            // text.
            lblDisabled.Width += 5;

            // Builds the first grid from the empty ScheduleWeek at full-hour resolution.
            ShowGrid(g_interval);
            g_loading = false;
        }
        #endregion

        #region Override member methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true. The grid labels are
            // owned by panelClient and are disposed together with it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The getter rebuilds the schedule from the labels each time it is read, so every read
        /// returns a new ScheduleWeek. The setter redraws the grid at the current interval from the
        /// given week and scrolls panelClient back to the top-left corner.
        /// </summary>
        public ScheduleWeek Week
        {
            get
            {
                g_week = GetSchedule();
                return g_week;
            }
            set
            {
                // The panel is hidden while the labels are replaced and then shown again. Setting
                // Location to (0, 0) returns the scroll position of panelParent to the origin.
                panelClient.Visible = false;
                g_week = value;
                ShowGrid(g_interval);
                panelClient.Visible = true;
                panelClient.Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Changing the interval saves the current cell states into g_week and then redraws them at
        /// the new resolution.
        /// </summary>
        public ScheduleInterval Interval
        {
            get
            {
                return g_interval;
            }
            set
            {
                panelClient.Visible = false;
                // This must run before g_interval changes, because GetSchedule decodes columns
                // using the interval the grid was built with.
                g_week = GetSchedule();
                g_interval = value;
                // Suppresses comboInterval_SelectedIndexChanged while the combo box is synced to
                // the new value. Without this, the handler would call this setter again.
                g_loading = true;
                switch (g_interval)
                {
                    case ScheduleInterval.FullHour:
                        comboInterval.SelectedIndex = 0;
                        break;
                    case ScheduleInterval.HalfHour:
                        comboInterval.SelectedIndex = 1;
                        break;
                    case ScheduleInterval.QuarterHour:
                        comboInterval.SelectedIndex = 2;
                        break;
                }
                g_loading = false;
                ShowGrid(g_interval);
                panelClient.Visible = true;
                panelClient.Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Maps directly to the control's BackColor, which shows through the unused area of
        /// panelParent.
        /// </summary>
        public Color GridBackgroundColor
        {
            get
            {
                return BackColor;
            }
            set
            {
                BackColor = value;
            }
        }

        /// <summary>
        /// The four color properties only store the value. Existing cells keep their colors until
        /// the next ShowGrid. If a cell's color matches none of the current values, a toggle still
        /// flips its Tag but leaves its color unchanged.
        /// </summary>
        public Color UnselectedColor1
        {
            get
            {
                return g_unselected_color_1;
            }
            set
            {
                g_unselected_color_1 = value;
            }
        }

        public Color UnselectedColor2
        {
            get
            {
                return g_unselected_color_2;
            }
            set
            {
                g_unselected_color_2 = value;
            }
        }

        public Color SelectedColor1
        {
            get
            {
                return g_selected_color_1;
            }
            set
            {
                g_selected_color_1 = value;
            }
        }

        public Color SelectedColor2
        {
            get
            {
                return g_selected_color_2;
            }
            set
            {
                g_selected_color_2 = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds every label in panelClient: one corner label, a header row of column labels,
        /// seven day-name row labels, and 7 × 24 × Interval cells. Each cell's Tag is set from
        /// g_week and its color from Tag and column parity. Cell names take the form
        /// Label_R{row}_C{column}; GetSchedule parses these names, and the row and column click
        /// handlers match on them.
        /// </summary>
        private void ShowGrid(ScheduleInterval Interval)
        {
            // Disposes the old labels one at a time. Disposing a control removes it from the
            // collection, which is why index 0 is read on each pass. Fonts created for a label are
            // disposed separately, but the panel's shared font is left alone.
            while (panelClient.Controls.Count > 0)
            {
                Control oldControl = panelClient.Controls[0];
                Font oldFont = oldControl.Font;
                bool ownFont = !Object.ReferenceEquals(oldFont, panelClient.Font);
                oldControl.Dispose();
                if (ownFont) oldFont.Dispose();
            }

            int LabelLeftWidth = 50;
            int LabelColumnWidth = 22;
            int LabelRowHeight = 20;

            // The width fits all columns plus the row-header column and a 4-pixel margin. For
            // example, FullHour gives 22 × 24 + 50 + 4 = 582 pixels, and QuarterHour gives 22 × 96
            // + 54 = 2166 pixels.
            panelClient.Width = (LabelColumnWidth * (24 * (int)Interval)) + LabelLeftWidth + 4;
            // Evaluates to 7 × 22 + 20 + 4 = 178 pixels.
            panelClient.Height = (7 * LabelColumnWidth) + LabelRowHeight + 4;

            // The unnamed corner label at the top left has no Tag. Clicking it runs
            // CornerLabel_Click, which flips every cell.
            Label label = new Label();
            label.Top = 0;
            label.Left = 0;
            label.Width = LabelLeftWidth;
            label.Height = LabelRowHeight;
            label.MouseEnter += new EventHandler(GridLabel_Enter);
            label.MouseLeave += new EventHandler(GridLabel_Leave);
            label.Click += new EventHandler(CornerLabel_Click);
            this.panelClient.Controls.Add(label);

            // tick cycles 0, 1, 2, 3, 4, 1, 2, 3, 4 and so on over the header columns, and text
            // counts the hours printed so far. For half hours this produces 0, ½, 1, ½, 2 and so
            // on, and for quarter hours it produces 0, ¼, ½, ¾, 1, ¼ and so on.
            int tick = 0;
            int text = 0;

            for (int iColumnLabel = 0; iColumnLabel < (24 * (int)Interval); iColumnLabel++)
            {
                label = new Label();
                // Header names take the form Label_C{column}. GridColumnLabel_Click takes the part
                // from "C" onward as the suffix to match against cell names.
                label.Name = "Label_C" + iColumnLabel.ToString();
                switch (Interval)
                {
                    case ScheduleInterval.FullHour:
                        label.Text = text.ToString();
                        label.Font = new Font(label.Font, FontStyle.Regular);
                        text++;
                        break;
                    case ScheduleInterval.HalfHour:
                        if (tick == 1 || tick == 3)
                        {
                            label.Text = "½";
                        }
                        else
                        {
                            label.Text = text.ToString();
                            label.Font = new Font(label.Font, FontStyle.Regular);
                            text++;
                        }
                        break;
                    case ScheduleInterval.QuarterHour:
                        if (tick == 1)
                        {
                            label.Text = "¼";
                        }
                        else if (tick == 2)
                        {
                            label.Text = "½";
                        }
                        else if (tick == 3)
                        {
                            label.Text = "¾";
                        }
                        else
                        {
                            label.Text = text.ToString();
                            label.Font = new Font(label.Font, FontStyle.Regular);
                            text++;
                        }
                        break;
                }
                label.Width = LabelColumnWidth;
                label.Height = LabelRowHeight;
                label.TextAlign = ContentAlignment.TopCenter;
                label.Location = new Point(iColumnLabel * LabelColumnWidth + LabelLeftWidth, 0);

                label.Click += new EventHandler(GridColumnLabel_Click);
                label.MouseEnter += new EventHandler(GridLabel_Enter);
                label.MouseLeave += new EventHandler(GridLabel_Leave);

                panelClient.Controls.Add(label);

                // A tick of 4 is reset to 0 and then incremented to 1, so the cycle restarts on
                // the next column.
                if (tick > 3) tick = 0;
                tick++;
            }

            for (int iRowLabel = 0; iRowLabel < 7; iRowLabel++)
            {
                // Row headers have no Tag, so GetSchedule and the toggle handlers pass over them.
                // Their Name is the prefix that every cell in the row shares.
                label = new Label();
                switch (iRowLabel)
                {
                    case 0:
                        label.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_MON");
                        break;
                    case 1:
                        label.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_TUE");
                        break;
                    case 2:
                        label.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_WED");
                        break;
                    case 3:
                        label.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_THU");
                        break;
                    case 4:
                        label.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_FRI");
                        break;
                    case 5:
                        label.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_SAT");
                        break;
                    case 6:
                        label.Text = ResourceUtils.GetString("PP_UICOMPONENTS_WEEKDAYPICKER_SUN");
                        break;
                }
                label.Name = "Label_R" + iRowLabel.ToString();
                label.Width = LabelLeftWidth;
                label.Height = LabelRowHeight;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.Location = new Point(0, (iRowLabel + 1) * LabelRowHeight);
                label.Font = new Font(Font, FontStyle.Regular);

                label.Click += new EventHandler(GridRowLabel_Click);
                label.MouseEnter += new EventHandler(GridLabel_Enter);
                label.MouseLeave += new EventHandler(GridLabel_Leave);

                panelClient.Controls.Add(label);
            }

            // tick restarts at 1 on each row and cycles 1 to 4 across the columns. It picks which
            // quarter flag a cell shows. For half hours, a tick of 1 or 3 reads ZeroToFifteen and
            // a tick of 2 or 4 reads ThrirtyToFortyFive of hour iColumn / 2. For example, column 3
            // reads ThrirtyToFortyFive of hour 1.
            for (int iRow = 0; iRow < 7; iRow++)
            {
                bool odd_hour = true;

                tick = 1;
                for (int iColumn = 0; iColumn < (24 * (int)Interval); iColumn++)
                {
                    label = new Label();
                    label.Name = "Label_R" + iRow + "_C" + iColumn.ToString();

                    label.Width = LabelColumnWidth;
                    label.Height = LabelRowHeight;
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    label.Location = new Point(iColumn * LabelColumnWidth + LabelLeftWidth, (iRow + 1) * LabelRowHeight);
                    label.MouseEnter += new EventHandler(GridLabel_Enter);
                    label.MouseLeave += new EventHandler(GridLabel_Leave);
                    label.MouseDown += new MouseEventHandler(GridItemLabel_MouseDown);
                    label.MouseUp += new MouseEventHandler(GridItemLabel_MouseUp);

                    // At FullHour, a cell reflects only the hour's first quarter flag.
                    switch (g_interval)
                    {
                        case ScheduleInterval.FullHour:
                            label.Tag = g_week.Days[iRow].Hours[iColumn].ZeroToFifteen;
                            break;
                        case ScheduleInterval.HalfHour:
                            if (tick == 1 || tick == 3)
                                label.Tag = g_week.Days[iRow].Hours[iColumn / 2].ZeroToFifteen;
                            else
                                label.Tag = g_week.Days[iRow].Hours[iColumn / 2].ThrirtyToFortyFive;
                            break;
                        // At QuarterHour, a tick of 1, 2, 3 or 4 selects the first, second, third
                        // or fourth quarter of hour iColumn / 4. For example, column 6 has tick 3,
                        // so it reads ThrirtyToFortyFive of hour 1.
                        case ScheduleInterval.QuarterHour:
                            if (tick == 1)
                                label.Tag = g_week.Days[iRow].Hours[iColumn / 4].ZeroToFifteen;
                            else if (tick == 2)
                                label.Tag = g_week.Days[iRow].Hours[iColumn / 4].FifteenToThirty;
                            else if (tick == 3)
                                label.Tag = g_week.Days[iRow].Hours[iColumn / 4].ThrirtyToFortyFive;
                            else
                                label.Tag = g_week.Days[iRow].Hours[iColumn / 4].FortyFiveToZero;
                            break;
                    }

                    if (tick > 3) tick = 0;
                    tick++;

                    // The selected or unselected palette is chosen from Tag, and the first or
                    // second color from column parity.
                    if ((bool)label.Tag && odd_hour)
                        label.BackColor = g_selected_color_1;
                    else if ((bool)label.Tag && !odd_hour)
                        label.BackColor = g_selected_color_2;
                    else if (!((bool)label.Tag) && odd_hour)
                        label.BackColor = g_unselected_color_1;
                    else if (!((bool)label.Tag) && !odd_hour)
                        label.BackColor = g_unselected_color_2;

                    odd_hour = !odd_hour;

                    label.Visible = true;
                    panelClient.Controls.Add(label);
                }
            }
        }

        /// <summary>
        /// Reads cell states back from the labels. Only labels with a bool Tag and both "R" and "C"
        /// in their name are used; their row and column are parsed from the name. A running tick
        /// over the collected cells then decides which quarter flags each cell writes. A quarter
        /// that no cell covers stays false in the new week.
        /// </summary>
        private ScheduleWeek GetSchedule()
        {
            ArrayList items = new ArrayList();
            ScheduleWeek week = new ScheduleWeek();

            foreach (Control control in panelClient.Controls)
            {
                if (control is Label)
                {
                    Label label = (Label)control;
                    if (label.Tag is bool)
                    {
                        if (label.Name.IndexOf("R") != -1 && label.Name.IndexOf("C") != -1)
                        {
                            // For "Label_R3_C17", IndexOf("R") is 6 and the last "_" is at 8, so
                            // row is Substring(7, 1), which is "3". Substring after "C" gives
                            // column "17".
                            string row = label.Name.Substring(label.Name.IndexOf("R") + 1, label.Name.LastIndexOf("_") - label.Name.IndexOf("R") - 1);
                            string column = label.Name.Substring(label.Name.IndexOf("C") + 1);

                            int int_row = Convert.ToInt32(row);
                            int int_column = Convert.ToInt32(column);

                            ScheduleGridItem loop_item = new ScheduleGridItem();
                            loop_item.column = int_column;
                            loop_item.row = int_row;
                            loop_item.selected = (bool)label.Tag;
                            items.Add(loop_item);
                        }
                    }
                }
            }

            // Unlike in ShowGrid, tick is not reset per row. It counts across all collected cells
            // in the order panelClient.Controls returns them and cycles 1 to 4.
            int tick = 1;

            for (int iItem = 0; iItem < items.Count; iItem++ )
            {
                ScheduleGridItem loop_item = (ScheduleGridItem)items[iItem];

                switch (g_interval)
                {
                    // One full-hour cell sets all four quarters of its hour.
                    case ScheduleInterval.FullHour:
                        week.Days[loop_item.row].Hours[loop_item.column].ZeroToFifteen  = loop_item.selected;
                        week.Days[loop_item.row].Hours[loop_item.column].FifteenToThirty = loop_item.selected;
                        week.Days[loop_item.row].Hours[loop_item.column].ThrirtyToFortyFive = loop_item.selected;
                        week.Days[loop_item.row].Hours[loop_item.column].FortyFiveToZero = loop_item.selected;
                        break;
                    // A half-hour cell sets two quarters: the first half when tick is 1 or 3, and
                    // the second half otherwise.
                    case ScheduleInterval.HalfHour:
                        if (tick == 1 || tick == 3)
                        {
                            week.Days[loop_item.row].Hours[loop_item.column / 2].ZeroToFifteen = loop_item.selected;
                            week.Days[loop_item.row].Hours[loop_item.column / 2].FifteenToThirty = loop_item.selected;
                        }
                        else
                        {
                            week.Days[loop_item.row].Hours[loop_item.column / 2].ThrirtyToFortyFive = loop_item.selected;
                            week.Days[loop_item.row].Hours[loop_item.column / 2].FortyFiveToZero = loop_item.selected;
                        }
                        break;
                    case ScheduleInterval.QuarterHour:
                        if (tick == 1)
                            week.Days[loop_item.row].Hours[loop_item.column / 4].ZeroToFifteen = loop_item.selected;
                        else if (tick == 2)
                            week.Days[loop_item.row].Hours[loop_item.column / 4].FifteenToThirty = loop_item.selected;
                        else if (tick == 3)
                            week.Days[loop_item.row].Hours[loop_item.column / 4].ThrirtyToFortyFive = loop_item.selected;
                        else
                            week.Days[loop_item.row].Hours[loop_item.column / 4].FortyFiveToZero = loop_item.selected;
                        break;
                }

                if (tick > 3) tick = 0;
                tick++;
            }
            
            return week;
        }

        #endregion

        #region Grid Events
        /// <summary>
        /// Flips one label's state and swaps its color to the matching shade of the other palette.
        /// A color that matches none of the four colors is left as it is, while the Tag still
        /// flips.
        /// </summary>
        void GridItemLabel_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;

            if (!((bool)label.Tag) && label.BackColor == g_unselected_color_1)
                label.BackColor = g_selected_color_1;
            else if (!((bool)label.Tag) && label.BackColor == g_unselected_color_2)
                label.BackColor = g_selected_color_2;
            else if ((bool)label.Tag && label.BackColor == g_selected_color_1)
                label.BackColor = g_unselected_color_1;
            else if ((bool)label.Tag && label.BackColor == g_selected_color_2)
                label.BackColor = g_unselected_color_2;

            label.Tag = !((bool)label.Tag);
        }

        /// <summary>
        /// Flips every cell whose name starts with the clicked row header's name. For example,
        /// Label_R3 matches Label_R3_C0 through the last column of that row. Single-digit row
        /// numbers keep one row's prefix from matching another row.
        /// </summary>
        void GridRowLabel_Click(object sender, EventArgs e)
        {
            foreach (Control control in panelClient.Controls)
            {
                if (control is Label)
                {
                    Label item = (Label)control;

                    if (item.Name.StartsWith((sender as Label).Name) && item != sender)
                    {
                        if (item.Tag is bool)
                        {
                            if (!((bool)item.Tag) && item.BackColor == g_unselected_color_1)
                                item.BackColor = g_selected_color_1;
                            else if (!((bool)item.Tag) && item.BackColor == g_unselected_color_2)
                                item.BackColor = g_selected_color_2;
                            else if ((bool)item.Tag && item.BackColor == g_selected_color_1)
                                item.BackColor = g_unselected_color_1;
                            else if ((bool)item.Tag && item.BackColor == g_selected_color_2)
                                item.BackColor = g_unselected_color_2;

                            item.Tag = !((bool)item.Tag);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flips every cell whose name ends with the clicked header's suffix from "C" onward. For
        /// example, Label_C5 matches Label_R0_C5 through Label_R6_C5 but not Label_R0_C15, because
        /// that name ends in "15".
        /// </summary>
        void GridColumnLabel_Click(object sender, EventArgs e)
        {
            foreach (Control control in panelClient.Controls)
            {
                if (control is Label)
                {
                    Label item = (Label)control;

                    string columnSuffix;
                    // A sender without "C" in its name gets a suffix that none of the names
                    // ShowGrid generates ends with, so nothing is flipped.
                    if ((sender as Label).Name.IndexOf("C") == -1)
                        columnSuffix = "xxxxx";
                    else
                        columnSuffix = (sender as Label).Name.Substring((sender as Label).Name.IndexOf("C"));

                    if (item.Name.EndsWith(columnSuffix) && item != sender)
                    {
                        if (item.Tag is bool)
                        {
                            if (!((bool)item.Tag) && item.BackColor == g_unselected_color_1)
                                item.BackColor = g_selected_color_1;
                            else if (!((bool)item.Tag) && item.BackColor == g_unselected_color_2)
                                item.BackColor = g_selected_color_2;
                            else if ((bool)item.Tag && item.BackColor == g_selected_color_1)
                                item.BackColor = g_unselected_color_1;
                            else if ((bool)item.Tag && item.BackColor == g_selected_color_2)
                                item.BackColor = g_unselected_color_2;

                            item.Tag = !((bool)item.Tag);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flips every label that has a bool Tag, which means every grid cell.
        /// </summary>
        void CornerLabel_Click(object sender, EventArgs e)
        {
            foreach (Control control in panelClient.Controls)
            {
                if (control is Label)
                {
                    Label item = (Label)control;

                    if (item.Tag is bool)
                    {
                        if (!((bool)item.Tag) && item.BackColor == g_unselected_color_1)
                            item.BackColor = g_selected_color_1;
                        else if (!((bool)item.Tag) && item.BackColor == g_unselected_color_2)
                            item.BackColor = g_selected_color_2;
                        else if ((bool)item.Tag && item.BackColor == g_selected_color_1)
                            item.BackColor = g_unselected_color_1;
                        else if ((bool)item.Tag && item.BackColor == g_selected_color_2)
                            item.BackColor = g_unselected_color_2;

                        item.Tag = !((bool)item.Tag);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a border on the label under the mouse and removes the border from every other
        /// label in panelClient. This leaves at most one label outlined, even if a MouseLeave event
        /// was missed.
        /// </summary>
        void GridLabel_Enter(object sender, EventArgs e)
        {
            Label label = (Label)sender;

            label.BorderStyle = BorderStyle.FixedSingle;

            foreach (Control control in panelClient.Controls)
            {
                if (control is Label && !(control.Equals(label)) && ((Label)control).BorderStyle != BorderStyle.None)
                    ((Label)control).BorderStyle = BorderStyle.None;
            }
        }

        void GridLabel_Leave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.BorderStyle = BorderStyle.None;
        }

        #endregion

        #region Drag Selection
        /// <summary>
        /// Only the left button starts a selection. The point is stored in screen coordinates so
        /// that MouseUp can compare it with the release point.
        /// </summary>
        void GridItemLabel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Label label = (Label)sender;

                g_mousedown = true;
                g_mousestart = label.PointToScreen(new Point(e.X, e.Y));  // sets start of grab point mouse coordinates
            }
        }

        /// <summary>
        /// Toggles every grid cell inside the rectangle dragged with the mouse.
        /// </summary>
        void GridItemLabel_MouseUp(object sender, MouseEventArgs e)
        {
            // Normalizes the press and release points into a rectangle, then samples it every 10
            // pixels on each axis. The last sample on each axis is clamped to the far edge. Each
            // label hit is flipped once: the selected list keeps a label from being flipped twice.
            // Cells are 22 × 20 pixels, so a 10-pixel step lands in every cell along each sampled
            // line. A press and release on one spot flips that single cell.
            if (e.Button == MouseButtons.Left && g_mousedown && g_mousestart.X != 0 && g_mousestart.Y != 0)
            {
                Label label = (Label)sender;

                // calculate the selection rectangle
                ArrayList selected = new ArrayList();
                // e is relative to the label that received MouseDown, so converting through that
                // label gives the release point in screen coordinates.
                Point r = label.PointToScreen(new Point(e.X, e.Y));
                if (g_mousestart.X > r.X)
                {
                    int temp = g_mousestart.X;
                    g_mousestart.X = r.X;
                    r.X = temp;
                }
                if (g_mousestart.Y > r.Y)
                {
                    int temp = g_mousestart.Y;
                    g_mousestart.Y = r.Y;
                    r.Y = temp;
                }

                // For example, a press at (100, 200) and a release at (135, 215) give x samples of
                // 100, 110, 120, 130 and 135, and y samples of 200, 210 and 215.
                for (int x = g_mousestart.X; x < r.X + 10; x += 10)  // step horizontally across the rectangle
                {
                    for (int y = g_mousestart.Y; y < r.Y + 10; y += 10) // step vertically across the rectangle
                    {
                        // Every child of panelClient is a Label, so the cast holds. A point
                        // outside all children returns null, which the next check skips.
                        Label GotLabel = (Label)panelClient.GetChildAtPoint(panelClient.PointToClient(new Point(Math.Min(x, r.X), Math.Min(y, r.Y))));

                        if (GotLabel != null)
                        {
                            if (!selected.Contains(GotLabel))
                            {
                                if (GotLabel.Tag is bool)
                                {
                                    if (!((bool)GotLabel.Tag) && GotLabel.BackColor == g_unselected_color_1)
                                        GotLabel.BackColor = g_selected_color_1;
                                    else if (!((bool)GotLabel.Tag) && GotLabel.BackColor == g_unselected_color_2)
                                        GotLabel.BackColor = g_selected_color_2;
                                    else if ((bool)GotLabel.Tag && GotLabel.BackColor == g_selected_color_1)
                                        GotLabel.BackColor = g_unselected_color_1;
                                    else if ((bool)GotLabel.Tag && GotLabel.BackColor == g_selected_color_2)
                                        GotLabel.BackColor = g_unselected_color_2;

                                    GotLabel.Tag = !((bool)GotLabel.Tag);
                                }
                                selected.Add(GotLabel);
                            }
                        }
                    }
                }
                selected.Clear();
            }
        }
        #endregion

        #region Selection Change Event
        /// <summary>
        /// Runs only for user changes; during loading and Interval updates the handler returns at
        /// once. Index 0, 1 or 2 maps to full, half or quarter hour, in the order the constructor
        /// added the items.
        /// </summary>
        private void comboInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!g_loading)
            {
                switch (comboInterval.SelectedIndex)
                {
                    case 0:
                        Interval = ScheduleInterval.FullHour;
                        break;
                    case 1:
                        Interval = ScheduleInterval.HalfHour;
                        break;
                    case 2:
                        Interval = ScheduleInterval.QuarterHour;
                        break;
                }
            }
        }

        private void comboInterval_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // open the drop down if it was not opened and close it if it was opened
            this.comboInterval.DroppedDown = (!this.comboInterval.DroppedDown);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelOptionsNew = new System.Windows.Forms.Panel();
            this.comboInterval = new Xceed.Editors.WinComboBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.lblInterval = new System.Windows.Forms.Label();
            this.panelOptionsSep1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblDisabled = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblEnabled = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblLegend = new System.Windows.Forms.Label();
            this.panelOptionsLeft = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panelParent = new Xceed.Editors.WinPanel();
            this.panelClient = new Xceed.Editors.WinPanel();
            this.panelOptionsNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).BeginInit();
            this.comboInterval.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOptionsNew
            // 
            this.panelOptionsNew.Controls.Add(this.comboInterval);
            this.panelOptionsNew.Controls.Add(this.lblInterval);
            this.panelOptionsNew.Controls.Add(this.panelOptionsSep1);
            this.panelOptionsNew.Controls.Add(this.panel4);
            this.panelOptionsNew.Controls.Add(this.panel7);
            this.panelOptionsNew.Controls.Add(this.panel1);
            this.panelOptionsNew.Controls.Add(this.lblLegend);
            this.panelOptionsNew.Controls.Add(this.panelOptionsLeft);
            this.panelOptionsNew.Controls.Add(this.panel10);
            this.panelOptionsNew.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelOptionsNew.Location = new System.Drawing.Point(497, 0);
            this.panelOptionsNew.Name = "panelOptionsNew";
            this.panelOptionsNew.Size = new System.Drawing.Size(115, 202);
            this.panelOptionsNew.TabIndex = 2;
            // 
            // comboInterval
            // 
            this.comboInterval.AllowFreeText = false;
            this.comboInterval.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboInterval.Controls.Add(this.dropDownButton1);
            this.comboInterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboInterval.DropDownButton = this.dropDownButton1;
            this.comboInterval.DropDownControl.Size = new System.Drawing.Size(94, 64);
            this.comboInterval.DropDownControl.TabIndex = 0;
            this.comboInterval.DropDownResizable = false;
            this.comboInterval.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
                    "Hour"}));
            this.comboInterval.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
                    "Half hour"}));
            this.comboInterval.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
                    "Quarter hour"}));
            this.comboInterval.Location = new System.Drawing.Point(4, 75);
            this.comboInterval.Name = "comboInterval";
            this.comboInterval.Size = new System.Drawing.Size(111, 20);
            this.comboInterval.TabIndex = 5;
            this.comboInterval.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboInterval.TextBoxArea.HideCaret = true;
            this.comboInterval.TextBoxArea.Name = "";
            this.comboInterval.TextBoxArea.ReadOnly = true;
            this.comboInterval.TextBoxArea.TabIndex = 0;
            this.comboInterval.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboInterval_TextBoxArea_MouseDown);
            this.comboInterval.UIStyle = Xceed.UI.UIStyle.Ice;
            this.comboInterval.SelectedIndexChanged += new System.EventHandler(this.comboInterval_SelectedIndexChanged);
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.FourStates, Xceed.Editors.ButtonImageType.ComboBoxButtonImage);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(93, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(16, 18);
            this.dropDownButton1.TabIndex = 1;
            // 
            // lblInterval
            // 
            this.lblInterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInterval.Location = new System.Drawing.Point(4, 59);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(111, 16);
            this.lblInterval.TabIndex = 2;
            this.lblInterval.Text = "Interval:";
            // 
            // panelOptionsSep1
            // 
            this.panelOptionsSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsSep1.Location = new System.Drawing.Point(4, 55);
            this.panelOptionsSep1.Name = "panelOptionsSep1";
            this.panelOptionsSep1.Size = new System.Drawing.Size(111, 4);
            this.panelOptionsSep1.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblDisabled);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(4, 40);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(111, 15);
            this.panel4.TabIndex = 8;
            // 
            // lblDisabled
            // 
            this.lblDisabled.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDisabled.Location = new System.Drawing.Point(25, 0);
            this.lblDisabled.Name = "lblDisabled";
            this.lblDisabled.Size = new System.Drawing.Size(48, 15);
            this.lblDisabled.TabIndex = 1;
            this.lblDisabled.Text = "Disabled";
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(21, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(4, 15);
            this.panel5.TabIndex = 2;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(5, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(16, 15);
            this.panel6.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(5, 15);
            this.panel8.TabIndex = 3;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(4, 35);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(111, 5);
            this.panel7.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblEnabled);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel9);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(4, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(111, 15);
            this.panel1.TabIndex = 7;
            // 
            // lblEnabled
            // 
            this.lblEnabled.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblEnabled.Location = new System.Drawing.Point(25, 0);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(48, 15);
            this.lblEnabled.TabIndex = 1;
            this.lblEnabled.Text = "Enabled";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(21, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(4, 15);
            this.panel2.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(5, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(16, 15);
            this.panel3.TabIndex = 0;
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(5, 15);
            this.panel9.TabIndex = 3;
            // 
            // lblLegend
            // 
            this.lblLegend.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLegend.Location = new System.Drawing.Point(4, 4);
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.Size = new System.Drawing.Size(111, 16);
            this.lblLegend.TabIndex = 6;
            this.lblLegend.Text = "Legend:";
            // 
            // panelOptionsLeft
            // 
            this.panelOptionsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptionsLeft.Location = new System.Drawing.Point(0, 4);
            this.panelOptionsLeft.Name = "panelOptionsLeft";
            this.panelOptionsLeft.Size = new System.Drawing.Size(4, 198);
            this.panelOptionsLeft.TabIndex = 1;
            // 
            // panel10
            // 
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(115, 4);
            this.panel10.TabIndex = 10;
            // 
            // panelParent
            // 
            this.panelParent.AutoScroll = true;
            this.panelParent.BorderStyle = Xceed.Editors.EnhancedBorderStyle.SunkenOuter;
            this.panelParent.Controls.Add(this.panelClient);
            this.panelParent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParent.Location = new System.Drawing.Point(0, 0);
            this.panelParent.Name = "panelParent";
            this.panelParent.Size = new System.Drawing.Size(497, 198);
            this.panelParent.TabIndex = 1;
            this.panelParent.UIStyle = Xceed.UI.UIStyle.Ice;
            // 
            // panelClient
            // 
            this.panelClient.Location = new System.Drawing.Point(0, 0);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(180, 190);
            this.panelClient.TabIndex = 1;
            // 
            // DateTimePickerWF
            // 
            this.Controls.Add(this.panelParent);
            this.Controls.Add(this.panelOptionsNew);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DateTimePickerWF";
            this.Size = new System.Drawing.Size(612, 202);
            this.panelOptionsNew.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval)).EndInit();
            this.comboInterval.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
