/*
 * Draws a block of text inside the object's display rectangle and outlines any chosen sides of
 * that rectangle, for both screen and printer output. At print time DoPrint picks the string (its
 * own text, the page number or a document property), fills the background, draws the text with the
 * chosen alignment and then the frame, so borders always lie over the text. When AutoSize is on,
 * each text change measures the text and resizes the object. The border, alignment and AutoSize
 * settings are written to and read back from three XML child elements of the object's element.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Xml;
using System.ComponentModel.Design;
using System.Globalization;
using System.Drawing.Design;

namespace JalteRen.PrinterHelper
{
    /// <summary>
    /// Text box print object with optional borders on each side, alignment, and XML persistence of
    /// these settings.
    /// </summary>
    public class TextPrintObject:PrintObject
    {
        #region properties
        /// <summary>
        /// All four sides start off, and DrawFrame tests each side on its own, so any mix of sides
        /// can be drawn.
        /// </summary>
        [Category("Appearance")]
        public bool ShowTopBorder { get; set; }
        [Category("Appearance")]
        public bool ShowLeftBorder { get; set; }
        [Category("Appearance")]
        public bool ShowRightBorder { get; set; }
        [Category("Appearance")]
        public bool ShowBottomBorder { get; set; }
        /// <summary>
        /// Used as the pen's dash style in DrawFrame and stored by its enum name in XML.
        /// </summary>
        [Category("Appearance")]
        public System.Drawing.Drawing2D.DashStyle BorderFrameStyle { get; set; }
        /// <summary>
        /// Pen width for every border line; the constructor starts it at 1.
        /// </summary>
        [Category("Appearance")]
        public int BorderWidth { get; set; }
        [Category("Appearance")]
        public Color BorderColor { get; set; }
        /// <summary>
        /// DoPrint maps Left to Near, Center to Center and Right to Far for the StringFormat; any
        /// other value falls back to Near.
        /// </summary>
        [Category("Alignment")]
        public HorizontalAlignment HorizontalAlignment { get; set; }
        /// <summary>
        /// DoPrint maps Top, Center and Bottom to the line alignments Near, Center and Far, and
        /// anything else to Near; the constructor starts it at Center.
        /// </summary>
        [Category("Alignment")]
        public System.Windows.Forms.VisualStyles.VerticalAlignment VerticalAlignment { get; set; }
        public override string Text 
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// Automatic sizing measures text with no width limit, so wrapped or multi-line text will
        /// not be sized properly.
        /// </summary>
        [Browsable(true),DefaultValue(false), Description("Size control to fit content (single line text only!)")]
        public override bool AutoSize 
        {
            // Has its own storage, apart from base.AutoSize, which the constructor sets to false;
            // OnTextChanged and both XML methods read and write only this property.
            get;
            set;
        }
        #endregion

        #region constructor
        /// <summary>
        /// Sets every default that the other constructors build on; AutoSize is still false here,
        /// so assigning Text does not trigger any measuring.
        /// </summary>
        public TextPrintObject()
        {
            Font = new Font("Times New Roman", 12);
            Text = "";
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            ShowLeftBorder = false;
            ShowTopBorder = false;
            ShowRightBorder = false;
            ShowBottomBorder = false;
            BorderFrameStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            BorderWidth = 1;
            BorderColor = Color.Black;
            base.AutoSize = false;
        }

        public TextPrintObject(string s):this()
        {
            Text = s;
        }

        /// <summary>
        /// Chains through the text constructor to the default one, so all defaults are applied
        /// first and then the text and this font replace theirs.
        /// </summary>
        public TextPrintObject(string s, Font fnt):this(s)
        {
            Font = fnt;
        }
        #endregion

        #region overrides
        /// <summary>
        /// Resizes only when AutoSize is on; otherwise the set size is left alone.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (AutoSize)
            {
                ReCalculateControlSize();
            }
        }
        #endregion

        #region private helper methods
        private void ReCalculateControlSize()
        {
            // Measures on the control's window, so it needs a window handle.
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                // MeasureString gets no layout width, so the result is the extent of one unwrapped
                // line; Size.Round rounds each side to the nearest whole number, so 83.4 by 18.6
                // becomes 83 by 19.
                var sf = g.MeasureString(Text,Font);
                Size = Size.Round(sf);
            }
        }
        /// <summary>
        /// Chooses the text to print: the page number when PropertyName is "PageNumber", a matching
        /// document property overrides that, otherwise Text.
        /// </summary>
        protected override void DoPrint(System.Drawing.Graphics g, bool printerMode = false, PageInfo pi = null)
        {
            string printstr = Text;
            // With PropertyName "PageNumber" on page 3 this gives "3", formatted with the
            // invariant culture; without a PageInfo the object's Text is kept.
            if (!String.IsNullOrEmpty(PropertyName) && (pi != null) && (PropertyName == "PageNumber"))
            {
                printstr = pi.PageNumber.ToString(CultureInfo.InvariantCulture);
            }

            // Runs after the page number check, so a document property called "PageNumber" wins:
            // with PageNumber set to "seven", page 3 prints "seven". A name found in neither place
            // leaves Text.
            if ((pi!=null) && (pi.DocumentProperties!=null) && !String.IsNullOrEmpty(PropertyName) && pi.DocumentProperties.ContainsKey(PropertyName))
            {
                printstr = pi.DocumentProperties[PropertyName];
            }

            // The background goes down first so the text and the frame paint over it.
            DrawBackground(g,printerMode, null);
            Rectangle display = DisplayRectangleX(printerMode);
            // Drawing is skipped for an empty area or empty text, but the frame is still drawn.
            if ((display != RectangleF.Empty) && !String.IsNullOrEmpty(printstr))
            {
                using (var tb = new SolidBrush(ForeColor))
                {
                    // Starts from a copy of the generic typographic format, so only the two
                    // alignments set below differ from it.
                    using (var sf = new StringFormat(StringFormat.GenericTypographic))
                    {
                        switch (HorizontalAlignment)
                        {
                            case HorizontalAlignment.Left: sf.Alignment = StringAlignment.Near; break;
                            case HorizontalAlignment.Center: sf.Alignment = StringAlignment.Center; break;
                            case HorizontalAlignment.Right: sf.Alignment = StringAlignment.Far; break;
                            default: sf.Alignment = StringAlignment.Near; break;
                        }
                        switch (VerticalAlignment)
                        {
                            case System.Windows.Forms.VisualStyles.VerticalAlignment.Top: sf.LineAlignment = StringAlignment.Near; break;
                            case System.Windows.Forms.VisualStyles.VerticalAlignment.Center: sf.LineAlignment = StringAlignment.Center; break;
                            case System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom: sf.LineAlignment = StringAlignment.Far; break;
                            default: sf.LineAlignment = StringAlignment.Near; break;
                        }
                        // The text is laid out in the display rectangle, and the alignments place
                        // it within that box.
                        g.DrawString(printstr, Font, tb, display, sf);
                    }
                }
            }
            // Uses the same display rectangle as the text, so the borders line up with the text
            // area.
            DrawFrame(g, display);
        }

        private void DrawFrame(Graphics g, Rectangle box)
        {
            // The pen is disposed at the end of the block; its width and dash style come from
            // BorderWidth and BorderFrameStyle.
            using (Pen p = new Pen(BorderColor))
            {
                p.Width = BorderWidth;
                p.DashStyle = BorderFrameStyle;
                if (ShowTopBorder)
                {
                    // Top and left lines run along the box's first row and first column; for box
                    // (20, 20, 200, 100) the left line lies at x 20 from y 20 to y 120.
                    g.DrawLine(p, box.X, box.Y, box.X + box.Width, box.Y);
                }
                if (ShowLeftBorder)
                {
                    g.DrawLine(p, box.X, box.Y, box.X, box.Y + box.Height);
                }
                if (ShowRightBorder)
                {
                    // Right and bottom lines sit one pixel inside the box so they stay within its
                    // bounds.
                    g.DrawLine(p, box.X + box.Width - 1, box.Y, box.X+box.Width-1, box.Y + box.Height);
                }
                if (ShowBottomBorder)
                {
                    // For box (20, 20, 200, 100) the bottom line lies at y 119, running from x 20
                    // to x 220.
                    g.DrawLine(p, box.X, box.Y + box.Height-1, box.X + box.Width, box.Y + box.Height - 1);
                }
            }
        }
        #endregion

        #region xml serialization
        /// <summary>
        /// Writes borders, alignment and AutoSize as child elements; the names and attributes must
        /// match DeserializeLocalDataFromXml.
        /// </summary>
        protected override void SerializeLocalDataToXml(ref XmlDocument xmldoc, ref XmlElement rootElement)
        {
            // Each setting becomes an attribute of one of three child elements of the object's
            // element, all in the empty namespace.
            XmlElement el = xmldoc.CreateElement("", "Borders", "");
            // Booleans are written as "True" or "False" and numbers use the invariant culture, so
            // a file reads back the same whatever culture the machine uses.
            el.SetAttribute("top", ShowTopBorder.ToString(CultureInfo.InvariantCulture));
            el.SetAttribute("bottom", ShowBottomBorder.ToString(CultureInfo.InvariantCulture));
            el.SetAttribute("left", ShowLeftBorder.ToString(CultureInfo.InvariantCulture));
            el.SetAttribute("right", ShowRightBorder.ToString(CultureInfo.InvariantCulture));
            el.SetAttribute("width", BorderWidth.ToString(CultureInfo.InvariantCulture));
            // Enums are stored by member name, and Enum.Parse needs that same name on load, so
            // renaming an enum member stops older files from loading.
            el.SetAttribute("frameStyle", BorderFrameStyle.ToString());
            // HTML color form so FromHtml can read it back.
            el.SetAttribute("color", ColorTranslator.ToHtml(BorderColor));
            rootElement.AppendChild(el);

            el = xmldoc.CreateElement("", "Alignment", "");
            el.SetAttribute("horizontal", HorizontalAlignment.ToString());
            el.SetAttribute("vertical", VerticalAlignment.ToString());
            rootElement.AppendChild(el);

            el = xmldoc.CreateElement("", "AutoSize", "");
            el.SetAttribute("value", AutoSize.ToString(CultureInfo.InvariantCulture));
            rootElement.AppendChild(el);
        }

        /// <summary>
        /// Expects all three elements to be present; a missing one gives a null element and fails
        /// on the first attribute read.
        /// </summary>
        protected override void  DeserializeLocalDataFromXml(ref XmlDocument xmldoc, ref XmlElement rootElement)
        {
            // GetElementsByTagName searches all descendants, and only the first match in document
            // order is used.
            XmlNodeList nl = rootElement.GetElementsByTagName("Borders");
            XmlElement el = (XmlElement)nl[0];
            ShowTopBorder = Convert.ToBoolean(el.GetAttribute("top"),CultureInfo.InvariantCulture);
            ShowLeftBorder = Convert.ToBoolean(el.GetAttribute("left"),CultureInfo.InvariantCulture);
            ShowBottomBorder = Convert.ToBoolean(el.GetAttribute("bottom"),CultureInfo.InvariantCulture);
            ShowRightBorder = Convert.ToBoolean(el.GetAttribute("right"),CultureInfo.InvariantCulture);
            BorderWidth = Convert.ToInt32(el.GetAttribute("width"),CultureInfo.InvariantCulture);
            // Reads back the HTML form that ColorTranslator.ToHtml wrote, either a known colour
            // name or a # hex value.
            BorderColor = ColorTranslator.FromHtml(el.GetAttribute("color"));
            // Enum.Parse throws on an unknown or empty name, so one bad attribute stops the whole
            // load.
            BorderFrameStyle = (System.Drawing.Drawing2D.DashStyle)
                Enum.Parse(typeof(System.Drawing.Drawing2D.DashStyle), el.GetAttribute("frameStyle"));

            nl = rootElement.GetElementsByTagName("Alignment");
            el = (XmlElement)nl[0];
            VerticalAlignment = (System.Windows.Forms.VisualStyles.VerticalAlignment)
                Enum.Parse(typeof(System.Windows.Forms.VisualStyles.VerticalAlignment), el.GetAttribute("vertical"));
            HorizontalAlignment = (HorizontalAlignment)
                Enum.Parse(typeof(HorizontalAlignment), el.GetAttribute("horizontal"));

            nl = rootElement.GetElementsByTagName("AutoSize");
            el = (XmlElement)nl[0];
            // Only the property is set here and no resize runs, because measuring happens only in
            // OnTextChanged.
            AutoSize = Convert.ToBoolean(el.GetAttribute("value"), CultureInfo.InvariantCulture);
        }
        #endregion

    }
}
