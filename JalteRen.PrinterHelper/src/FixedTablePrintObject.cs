/*
 * Draws a grid table inside the object's display rectangle and stores its layout and cell text as
 * XML. DoPrint splits the rectangle into equal rows and columns and draws the border lines. It
 * then draws each cell's text, aligned and padded, inside its cell; cells that Data does not cover
 * stay blank. SerializeLocalDataToXml and DeserializeLocalDataFromXml are the write and read sides
 * of the same Table element, so element and attribute names must match between them. Cell values
 * pass through Convert.ToString on save and come back as strings on load.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Globalization;

namespace JalteRen.PrinterHelper
{
	public class FixedTablePrintObject : PrintObject
	{
		public int RowCount { get; set; }
		public int ColumnCount { get; set; }
		public int BorderWidth { get; set; }
		public Color BorderColor { get; set; }
		public VerticalAlignment VerticalAlignment { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
		/// <summary>
		/// Indexed [row, column]. It may be null or smaller than RowCount by ColumnCount; the
		/// missing cells then print and save as empty.
		/// </summary>
		public object[,] Data { get; set; }
		public Padding CellPadding { get; set; }

		public FixedTablePrintObject() : base()
		{
			RowCount = 2;
			ColumnCount = 2;
			BorderWidth = 1;
			BorderColor = Color.Black;
			VerticalAlignment = VerticalAlignment.Center;
			HorizontalAlignment = HorizontalAlignment.Center;
			Data = null;
			CellPadding = new Padding(2, 2, 2, 2);
		}

		protected override void DoPrint(System.Drawing.Graphics g, bool printerMode = false, PageInfo pi = null)
		{
			Rectangle rec = base.DisplayRectangleX(printerMode);
			// With zero or negative rows or columns nothing is drawn, which also avoids dividing
			// by zero.
			if (ColumnCount > 0 && RowCount > 0)
			{
				// One pixel is taken off so the last border fits inside the rectangle. For
				// example, a width of 201 with 4 columns gives columns 50 wide, and the closing
				// line lands at X+200.
				float columnWidth = (float)(rec.Width - 1) / ColumnCount;
				float rowHeight = (float)(rec.Height - 1) / RowCount;

				using (Brush fontBrush = new SolidBrush(ForeColor))
				{
					using (Pen boxPen = new Pen(BorderColor))
					{
						boxPen.Width = BorderWidth;
						// Both loops run one past the last index so that the closing bottom and
						// right borders are drawn. The index check below keeps text out of those
						// extra passes.
						for (int i = 0; i <= RowCount; i++)
						{
							// Borders are skipped entirely when the width is zero or the color is
							// transparent, leaving only the text.
							if (BorderWidth > 0 && BorderColor != Color.Transparent) g.DrawLine(boxPen, rec.X, rec.Y + i * rowHeight, rec.X + rec.Width, rec.Y + i * rowHeight);
							for (int j = 0; j <= ColumnCount; j++)
							{
								if (BorderWidth > 0 && BorderColor != Color.Transparent) g.DrawLine(boxPen, rec.X + j * columnWidth, rec.Y, rec.X + j * columnWidth, rec.Y + rec.Height);
								if (Data != null && Data.GetLength(0) > i && Data.GetLength(1) > j)
								{
									if (i != RowCount && j != ColumnCount)
									{
										// Any error while formatting or drawing one cell is
										// swallowed so the remaining cells still print.
										try
										{
											string txt = Convert.ToString(Data[i, j]);
											// GenericTypographic is the base format. The switches
											// below set horizontal and vertical placement, and
											// unknown values fall back to Near.
											StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
											switch (HorizontalAlignment)
											{
												case HorizontalAlignment.Left:
													sf.Alignment = StringAlignment.Near;
													break;
												case HorizontalAlignment.Center:
													sf.Alignment = StringAlignment.Center;
													break;
												case HorizontalAlignment.Right:
													sf.Alignment = StringAlignment.Far;
													break;
												default:
													sf.Alignment = StringAlignment.Near;
													break;
											}
											switch (VerticalAlignment)
											{
												case VerticalAlignment.Top:
													sf.LineAlignment = StringAlignment.Near;
													break;
												case VerticalAlignment.Center:
													sf.LineAlignment = StringAlignment.Center;
													break;
												case VerticalAlignment.Bottom:
													sf.LineAlignment = StringAlignment.Far;
													break;
												default:
													sf.LineAlignment = StringAlignment.Near;
													break;
											}
											// Padding shrinks each cell, and float positions are
											// truncated to int. For example, a 50 by 30 cell with
											// 2 pixels of padding on each side gives a 46 by 26
											// text box.
											Rectangle recCell = new Rectangle((int)(rec.X + j * columnWidth + CellPadding.Left), (int)(rec.Y + i * rowHeight + CellPadding.Top), (int)(columnWidth - CellPadding.Horizontal), (int)(rowHeight - CellPadding.Vertical));
											g.DrawString(txt, Font, fontBrush, recCell, sf);
											sf.Dispose();
										}
										catch (Exception) { }
									}
								}
							}
						}
					}
				}
			}
		}

		protected override void SerializeLocalDataToXml(ref XmlDocument xmldoc, ref System.Xml.XmlElement rootElement)
		{
			XmlElement ele = xmldoc.CreateElement("Table");
            ele.SetAttribute("rows", RowCount.ToString(CultureInfo.InvariantCulture));
            ele.SetAttribute("columns", ColumnCount.ToString(CultureInfo.InvariantCulture));
            ele.SetAttribute("borderWidth", BorderWidth.ToString(CultureInfo.InvariantCulture));
			ele.SetAttribute("borderColor", ColorTranslator.ToHtml(BorderColor));
			XmlElement eleAlignment = xmldoc.CreateElement("Alignment");
			eleAlignment.SetAttribute("verticalAlignment", VerticalAlignment.ToString());
			eleAlignment.SetAttribute("horizontalAlignment", HorizontalAlignment.ToString());
			ele.AppendChild(eleAlignment);
			XmlElement elePadding = xmldoc.CreateElement("Padding");
            elePadding.SetAttribute("top", CellPadding.Top.ToString(CultureInfo.InvariantCulture));
            elePadding.SetAttribute("bottom", CellPadding.Bottom.ToString(CultureInfo.InvariantCulture));
            elePadding.SetAttribute("left", CellPadding.Left.ToString(CultureInfo.InvariantCulture));
            elePadding.SetAttribute("right", CellPadding.Right.ToString(CultureInfo.InvariantCulture));
			ele.AppendChild(elePadding);

			// Entries sit inside an outer element that also uses the TableEntry name, and the
			// loader relies on this wrapper.
			XmlElement eleData = xmldoc.CreateElement("TableEntry");
			for (int i = 0; i < RowCount; i++)
			{
				for (int j = 0; j < ColumnCount; j++)
				{
					XmlElement eleEntry = xmldoc.CreateElement("TableEntry");
                    eleEntry.SetAttribute("row", i.ToString(CultureInfo.InvariantCulture));
                    eleEntry.SetAttribute("column", j.ToString(CultureInfo.InvariantCulture));
					XmlCDataSection xmlData;
					// Every grid cell gets an entry, row by row, even when Data is missing or too
					// small; such cells get empty CDATA.
					if (Data != null && Data.GetLength(0) > i && Data.GetLength(1) > j)
					{
						xmlData = xmldoc.CreateCDataSection(Convert.ToString(Data[i, j]));
					}
					else
					{
						xmlData = xmldoc.CreateCDataSection("");
					}
					eleEntry.AppendChild(xmlData);
					eleData.AppendChild(eleEntry);
				}
			}
			ele.AppendChild(eleData);

			rootElement.AppendChild(ele);
		}

		protected override void DeserializeLocalDataFromXml(ref XmlDocument xmldoc, ref System.Xml.XmlElement rootElement)
		{
			// GetElementsByTagName searches all descendants, and the first Table found is used.
			XmlNodeList nodeList = rootElement.GetElementsByTagName("Table");
			XmlElement ele = (XmlElement)nodeList[0];
            RowCount = Convert.ToInt32(ele.GetAttribute("rows"), CultureInfo.InvariantCulture);
            ColumnCount = Convert.ToInt32(ele.GetAttribute("columns"), CultureInfo.InvariantCulture);
            BorderWidth = Convert.ToInt32(ele.GetAttribute("borderWidth"), CultureInfo.InvariantCulture);
			BorderColor = ColorTranslator.FromHtml(ele.GetAttribute("borderColor"));
			nodeList = ele.GetElementsByTagName("Alignment");
			XmlElement eleAlignment = (XmlElement)nodeList[0];
			// Enum.Parse expects the names that ToString wrote on save.
			VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), eleAlignment.GetAttribute("verticalAlignment"));
			HorizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), eleAlignment.GetAttribute("horizontalAlignment"));
			nodeList = ele.GetElementsByTagName("Padding");
			XmlElement elePadding = (XmlElement)nodeList[0];
            int left = Convert.ToInt32(elePadding.GetAttribute("left"), CultureInfo.InvariantCulture);
            int top = Convert.ToInt32(elePadding.GetAttribute("top"), CultureInfo.InvariantCulture);
            int right = Convert.ToInt32(elePadding.GetAttribute("right"), CultureInfo.InvariantCulture);
            int bottom = Convert.ToInt32(elePadding.GetAttribute("bottom"), CultureInfo.InvariantCulture);
			// Padding takes left, top, right, bottom, so the named attributes are mapped back into
			// that order.
			CellPadding = new Padding(left, top, right, bottom);

			// Data is rebuilt at the loaded size, dropping any earlier contents. Cells without an
			// entry stay null and print blank.
			Data = new object[RowCount, ColumnCount];

			nodeList = ele.GetElementsByTagName("TableEntry");
			// In document order the outer wrapper comes first. Index 0 is therefore the wrapper,
			// and its own descendant search returns just the per-cell entries.
			nodeList = ((XmlElement)nodeList[0]).GetElementsByTagName("TableEntry");
			for (int i = 0; i < nodeList.Count; i++)
			{
				ele = (XmlElement)nodeList[i];
                int row = Convert.ToInt32(ele.GetAttribute("row"), CultureInfo.InvariantCulture);
                int column = Convert.ToInt32(ele.GetAttribute("column"), CultureInfo.InvariantCulture);
				XmlCDataSection xmlData = (XmlCDataSection)ele.FirstChild;
				// Values come back as strings, whatever type they had before saving.
				Data[row, column] = xmlData.Value;
			}
		}
	}
}
