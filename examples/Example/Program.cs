using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IXTALIA.pel_list;
using JalteRen.PrinterHelper;

namespace Example
{
    /// <summary>
    /// Reads the value of a key from the PEL list service and prints it on the default printer,
    /// with a header, a page-number footer and a barcode of the key from a template.
    /// Usage: Example.exe KEY
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string key = args[0];
            READCompletedEventArgs read = null;
            var done = new ManualResetEvent(false);
            var client = new PELLIST();
            client.READCompleted += (sender, e) => { read = e; done.Set(); };
            client.READAsync(key);
            done.WaitOne();
            if (read.Error != null)
            {
                Console.Error.WriteLine("READ failed at " + client.Url + ": " + read.Error.Message);
                return 1;
            }

            var template = new DocumentTemplate();
            template.AddPrintObject(new TextPrintObject { PropertyName = "Title", Bounds = new Rectangle(100, 40, 627, 30), Font = new Font("Arial", 14, FontStyle.Bold), ShowBottomBorder = true });
            template.AddPrintObject(new TextPrintObject { PropertyName = "PageNumber", Bounds = new Rectangle(100, 1100, 627, 30), HorizontalAlignment = HorizontalAlignment.Right });
            template.AddPrintObject(new BarcodePrintObject { BarcodeType = BarcodeType.Code39, Code39AllowExtended = true, Text = key, Bounds = new Rectangle(100, 90, 300, 80) });
            template.AddPrintObject(new ContentAreaPrintObject { Bounds = new Rectangle(100, 200, 627, 880) });
            string file = Path.Combine(Path.GetTempPath(), "example-template.xml");
            template.SaveToXml(file);
            var loaded = new DocumentTemplate();
            loaded.LoadFromXml(file);

            var doc = new PlainTextPrintDocument { Text = read.Result, Template = loaded };
            doc.DocumentProperties["Title"] = "PEL list: " + key;
            // Mono's printing places text at its coordinates taken as points, whatever the page
            // unit: the pages are drawn as images first, and the images are printed.
            var preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            var pages = new ImagePrintDocument();
            pages.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            foreach (PreviewPageInfo page in preview.GetPreviewPageInfo())
            {
                // A page image has a pixel per hundredth of an inch.
                ((Bitmap)page.Image).SetResolution(100, 100);
                pages.Images.Add(page.Image);
            }
            pages.Print();
            Console.WriteLine("Printed \"" + key + "\" to " + pages.PrinterSettings.PrinterName + " with the template " + file);
            return 0;
        }
    }
}
