// Stand-in for the visit-count web service that nsMyWebService.DataCount calls; the real server
// cannot be had here. It answers the SOAP 1.1 GetVisitNum call on 127.0.0.1 and counts each call.
// Start: mono bin/VisitCountService.exe <port>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace VisitCountService
{
    public class VisitCountService
    {
        private readonly HttpListener listener = new HttpListener();
        private int count;

        public VisitCountService(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                bool known = body.Contains("GetVisitNum");
                string xml = known
                    ? "<GetVisitNumResponse xmlns=\"http://tempuri.org/\"><GetVisitNumResult>" + Interlocked.Increment(ref count) + "</GetVisitNumResult></GetVisitNumResponse>"
                    : "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown operation</faultstring></soap:Fault>";
                byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + xml + "</soap:Body></soap:Envelope>");
                context.Response.StatusCode = known ? 200 : 500;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        public static void Main(string[] args)
        {
            VisitCountService service = new VisitCountService(int.Parse(args[0]));
            service.Start();
            Console.WriteLine("Visit-count stand-in on http://127.0.0.1:" + args[0] + "/ - press Enter to stop.");
            Console.ReadLine();
            service.Stop();
        }
    }
}
