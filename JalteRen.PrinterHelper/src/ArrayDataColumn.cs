/*
 * Holds the header text, width, alignment, padding, font and colours of one column of array data.
 * Every other constructor first chains to the parameterless one, so any property it does not set
 * keeps the defaults: width 1.0, centred both ways, no padding, a null font and transparent back
 * and fore colours.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace JalteRen.PrinterHelper {
	public class ArrayDataColumn {
		public string Header { set; get; }
		public float Width { set; get; }
		public HorizontalAlignment HorizontalAlignment { set; get; }
		public VerticalAlignment VerticalAlignment { set; get; }
		public Padding CellPadding { set; get; }
		public Font Font { set; get; }
		public Color BackColor { set; get; }
		public Color ForeColor { set; get; }

		public ArrayDataColumn() {
			Header = "";
			Width = 1.0f;
			HorizontalAlignment = HorizontalAlignment.Center;
			VerticalAlignment = VerticalAlignment.Center;
			CellPadding = Padding.Empty;
			Font = null;
			BackColor = Color.Transparent;
			ForeColor = Color.Transparent;
		}

		public ArrayDataColumn(float width)
			: this() {
			Width = width;
		}

		/// <summary>
		/// Width is not a parameter here, so it stays at the default 1.0f.
		/// </summary>
		public ArrayDataColumn(string headerText, HorizontalAlignment hAlign = HorizontalAlignment.Center, VerticalAlignment vAlign = VerticalAlignment.Center)
			: this() {
			Header = headerText;
			HorizontalAlignment = hAlign;
			VerticalAlignment = vAlign;
		}

		public ArrayDataColumn(string headerText, float width, HorizontalAlignment hAlign = HorizontalAlignment.Center, VerticalAlignment vAlign = VerticalAlignment.Center)
			: this() {
			Header = headerText;
			Width = width;
			HorizontalAlignment = hAlign;
			VerticalAlignment = vAlign;
		}
	}
}
