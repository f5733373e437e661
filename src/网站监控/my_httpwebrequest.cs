using System;
using System.IO;
using System.Net;
using System.Text;

namespace telnolor
{
    public class my_httpwebrequest
    {
        /// <summary>
        /// Posts data as a form body to url and returns the response text. cookie and referer are
        /// used when given; request errors reach the caller.
        /// </summary>
        public static string PostData(string data, string url, CookieContainer cookie, string referer)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = bytes.Length;
            if (cookie != null)
            {
                req.CookieContainer = cookie;
            }
            if (!string.IsNullOrEmpty(referer))
            {
                req.Referer = referer;
            }

            using (Stream s = req.GetRequestStream())
            {
                s.Write(bytes, 0, bytes.Length);
            }
            using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
            using (StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
