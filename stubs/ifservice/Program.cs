// Stand-in for the online service that the main program's Menu4 uploads invoices to; the real
// service is not available here. It listens on the address given, takes the upload XML that
// iFunc.msFillData writes, checks the Basic credentials, gives every parast_d a new ANSWERID and
// answers <answer><parast_d REF_ID=".." ANSWERID=".."/>...</answer>. A wrong user or password is
// answered 401. The last ANSWERID given is kept in answerid.txt beside the program, so numbers
// are not reused, and every record received is appended to received.txt.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace ifservice
{
    public static class Program
    {
        /// <summary>ifservice ADDRESS USER PASSWORD, e.g. http://127.0.0.1:8089/upload/ user1 secret</summary>
        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Listening on " + args[0]);
            string credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1] + ":" + args[2]));
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    if (ctx.Request.Headers["Authorization"] != credentials)
                        Answer(ctx.Response, 401, "Λάθος χρήστης ή κωδικός πρόσβασης.");
                    else
                        Answer(ctx.Response, 200, Receive(ctx.Request.InputStream, ctx.Request.QueryString["demo"] == "1"));
                }
                catch (Exception ex)
                {
                    Answer(ctx.Response, 400, ex.Message);
                }
            }
        }

        private static string Receive(Stream upload, bool demo)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(upload);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string counterFile = Path.Combine(dir, "answerid.txt");
            int answerid = File.Exists(counterFile) ? int.Parse(File.ReadAllText(counterFile)) : 0;
            StringBuilder answer = new StringBuilder("<answer>");
            using (StreamWriter received = File.AppendText(Path.Combine(dir, "received.txt")))
            {
                foreach (XmlElement e in doc.GetElementsByTagName("parast_d"))
                {
                    answerid++;
                    received.WriteLine("{0} {1} {2}", DateTime.Now.ToString("s"), demo ? "demo" : "live", e.OuterXml);
                    answer.AppendFormat("<parast_d REF_ID=\"{0}\" ANSWERID=\"{1}\"/>", e.GetAttribute("REF_ID"), answerid);
                }
            }
            File.WriteAllText(counterFile, answerid.ToString());
            return answer.Append("</answer>").ToString();
        }

        private static void Answer(HttpListenerResponse response, int status, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = status == 200 ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
