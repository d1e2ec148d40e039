// Stand-in for the PEL server, which cannot be had. It answers the SOAP READ of the 25 PEL
// services with the values of a records file, one "service<TAB>key<TAB>value" a line, the service
// named as its IXTALIA client class (PELLIST, PELTT, ...); a key with no record reads as "".
// Usage: mono PelServer.exe RECORDS_FILE [PORT]   (port 9003 by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace PelServer
{
    static class Program
    {
        const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        static readonly string[] Services =
        {
            "PELLIST", "PELLOGIN", "PELMANIF", "PELMANIF1", "PELPARALCE", "PELPARALDE", "PELPARALDE1",
            "PELPARALIN", "PELPARALLIST1", "PELPARALSE", "PELPARALUP", "PELPARALVG", "PELSRV", "PELTT",
            "PELSUR", "PELTK", "PELTK1", "PELTKBOX", "PELTKNEW", "PELVER", "PELVG", "PELVG01",
            "PELVGDEL", "PELVGIN", "PELVGUP",
        };

        static void Main(string[] args)
        {
            var records = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(args[0]))
            {
                string[] parts = line.Split(new[] { '\t' }, 3);
                if (parts.Length == 3)
                {
                    records[parts[0] + "\t" + parts[1]] = parts[2];
                }
            }
            string port = args.Length > 1 ? args[1] : "9003";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("PEL stand-in listening on http://localhost:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                try
                {
                    body = Read(context.Request.InputStream, records);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    body = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>";
                }
                byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Answers a READ request of a known service; anything else throws and becomes a fault.
        /// </summary>
        static string Read(Stream request, Dictionary<string, string> records)
        {
            var doc = new XmlDocument();
            doc.Load(request);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            var operation = doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
            string service = operation == null ? "" : operation.NamespaceURI.Replace("urn:", "");
            if (operation == null || operation.LocalName != "READ" || Array.IndexOf(Services, service) < 0)
            {
                throw new InvalidOperationException("Unknown request");
            }
            string value;
            records.TryGetValue(service + "\t" + operation.InnerText, out value);
            return "<READResponse xmlns=\"urn:" + service + "\"><READResult>" + SecurityElement.Escape(value ?? "") + "</READResult></READResponse>";
        }
    }
}
