// Stand-in for the sign-in and document servers, which are not part of this project: a small
// HTTP server on 127.0.0.1 that checks a login against the one account it was started with
// (POST /login, form fields user and password) and stores uploaded files under its folder
// (POST /upload?doc=NAME&file=NAME, the file as the body).
using System;
using System.IO;
using System.Net;
using System.Web;

namespace ServerStub
{
    public class Program
    {
        /// <summary>ServerStub.exe PORT FOLDER USER PASSWORD</summary>
        static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1], args[2], args[3]);
            Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public static HttpListener Start(int port, string folder, string user, string password)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(Serve, new object[] { listener, folder, user, password });
            return listener;
        }

        private static void Serve(IAsyncResult result)
        {
            object[] state = (object[])result.AsyncState;
            HttpListener listener = (HttpListener)state[0];
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
            }
            catch (Exception)
            {
                return;
            }
            listener.BeginGetContext(Serve, state);
            HttpListenerRequest request = context.Request;
            int status = 404;
            if (request.Url.AbsolutePath == "/login")
            {
                var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                status = form["user"] == (string)state[2] && form["password"] == (string)state[3] ? 200 : 401;
            }
            else if (request.Url.AbsolutePath == "/upload")
            {
                string doc = Path.GetFileName(request.QueryString["doc"]);
                string folder = Path.Combine((string)state[1], doc);
                Directory.CreateDirectory(folder);
                using (FileStream file = File.Create(Path.Combine(folder, Path.GetFileName(request.QueryString["file"]))))
                {
                    request.InputStream.CopyTo(file);
                }
                status = 200;
            }
            context.Response.StatusCode = status;
            context.Response.Close();
        }
    }
}
