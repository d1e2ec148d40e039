/*
 * Keeps an ordered list of print objects that makes up a page template, prints them, and saves or
 * loads them as XML. List order is drawing order. Print walks the list from first to last, so
 * BringToFront and SendToBack change which objects paint over others. Each object writes and reads
 * its own XML under one DocumentTemplate root element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace JalteRen.PrinterHelper
{
	public class DocumentTemplate
	{
		public PrintObjectCollection PrintObjects { get; private set; }
		/// <summary>
		/// True only if some item is exactly a ContentAreaPrintObject; subclasses don't count
		/// because the type is compared exactly.
		/// </summary>
		public bool ContainsContentArea
		{
			get
			{
				bool ret = false;
				foreach (PrintObject po in PrintObjects)
				{
					if (po.GetType() == typeof(ContentAreaPrintObject))
					{
						ret = true;
					}
				}

				return ret;
			}
		}

		public DocumentTemplate() : base()
		{
			this.PrintObjects = new PrintObjectCollection();
		}

		public void AddPrintObject(PrintObject po)
		{
			this.PrintObjects.Add(po);
		}

		public void RemovePrintObject(PrintObject po)
		{
			if (this.PrintObjects.Contains(po))
			{
				this.PrintObjects.Remove(po);
			}
		}

		public void RemovePrintObjectAt(int index)
		{
			if (index >= 0 && index < this.PrintObjects.Count)
			{
				this.PrintObjects.RemoveAt(index);
			}
		}

		public void Clear()
		{
			this.PrintObjects.Clear();
		}

		/// <summary>
		/// Moving the object to the end makes it print last, on top of the rest. An object not yet
		/// in the list is simply added.
		/// </summary>
		public void BringToFront(PrintObject po)
		{
			this.RemovePrintObject(po);
			this.PrintObjects.Add(po);
		}

		public void SendToBack(PrintObject po)
		{
			this.RemovePrintObject(po);
			List<PrintObject> list = new List<PrintObject>(this.PrintObjects);
			this.PrintObjects.Clear();
			this.PrintObjects.Add(po);
			this.PrintObjects.AddRange(list);
		}

		/// <summary>
		/// When several content areas exist, the last one in the list wins. With none, the result
		/// is Rectangle.Empty.
		/// </summary>
		public Rectangle GetContentArea()
		{
			Rectangle areaRect = Rectangle.Empty;
			foreach (PrintObject po in PrintObjects)
			{
				if (po.GetType() == typeof(ContentAreaPrintObject))
				{
					areaRect = new Rectangle(po.Location.X, po.Location.Y, po.Size.Width, po.Size.Height);
				}
			}

			return areaRect;
		}

		public void Print(PrintPageEventArgs e, PageInfo pi)
		{
			foreach (PrintObject po in PrintObjects)
			{
				// A failing object is skipped silently so the remaining objects still print.
				try
				{
					po.Print(e, pi);
				}
				catch (Exception) { }
			}
		}

		public void LoadFromXml(string fileName)
		{
			PrintObjects.Clear();
			XmlDocument xmldoc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			xmldoc.XmlResolver = null;
			xmldoc.Load(fileName);
			XmlNodeList nodeList = xmldoc.GetElementsByTagName("DocumentTemplate");
			XmlElement rootElement = (XmlElement)nodeList[0];
			nodeList = rootElement.ChildNodes;
			foreach (XmlElement child in nodeList)
			{
				// Children for which CreateFromXml returns null are dropped rather than stored.
				PrintObject po = PrintObject.CreateFromXml(xmldoc, child);
				if (po != null)
				{
					PrintObjects.Add(po);
				}
			}
		}

		public void SaveToXml(string fileName)
		{
			XmlDocument xmldoc = new XmlDocument();
			XmlNode docNode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
			xmldoc.AppendChild(docNode);
			XmlElement rootElement = xmldoc.CreateElement("", "DocumentTemplate", "");
			foreach (PrintObject po in PrintObjects)
			{
				po.SerializeToXml(ref xmldoc, ref rootElement);
			}
			xmldoc.AppendChild(rootElement);
			xmldoc.Save(fileName);
		}

		private static StringWriter Serialize(object o)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(o.GetType());
			StringWriter stringWriter = new StringWriter();
			xmlSerializer.Serialize(stringWriter, o);
			return stringWriter;
		}
	}
}
