/*
 * Static helpers for a site crawler: they pull in-site links out of fetched HTML, classify each
 * link, cut text snippets around keywords and log exceptions. A link is classified by its path
 * extension or, for unknown types, by a network request for its length. GetAbsoluteLink and
 * GetAbsoluteLink_frame resolve each href or frame src, through getFullUrl and MapPath or through
 * Uri, and keep hosts containing www whose html_kind is not 0. html_kind may call GetHttpLength2,
 * which raises Form1.liuliang_bingfa and Form1.liuliang, and it reads the 文件大小 limit from
 * Form1.soft_setting, so Form1's constructor must run before links are classified. tiqu_str builds
 * on jiangechazhao and GetSubStrCountInStr, and logs_w writes into the logs folder that Form1
 * creates.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Management;
using System.Linq;
using telnolor;




namespace 网站监控
{
    internal class WebTools
    {
        //获取系统参数
        [DllImport("kernel32")]
        public static extern void GlobalMemoryStatus(ref MEMORY_INFO meminfo);

        //md5加密字符
        public static string MD5(string str)
        {
            // Returns the digest as 32 lowercase hex characters. The input is encoded with
            // Encoding.Default, which on .NET Framework is the system ANSI code page, so non-ASCII
            // text can hash differently on machines with different code pages.
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] data = System.Text.Encoding.Default.GetBytes(str);
            byte[] result = md5.ComputeHash(data);
            string strNew = "";
            for (int i = 0; i < result.Length; i++)
            {
                // ToString("x") drops a leading zero, so PadLeft restores two digits per byte:
                // 0x0a gives "a", then "0a".
                strNew += result[i].ToString("x").PadLeft(2, '0');
            }
            return strNew;
        }

        //写日志
        public static void logs_w(Exception exp, string info)
        {
            try
            {
                // A null exp writes only the time and info to a log file. An exception writes the
                // full record and also posts it through my_httpwebrequest.PostData. Any failure in
                // either branch is swallowed by the empty catch, so logging never throws to the
                // caller.
                if (exp != null)
                {
                    // Exceptions whose message contains either listed phrase are dropped entirely:
                    // nothing is written and nothing is posted.
                    if (exp.Message.IndexOf("远程服务器返回错误") < 0 && exp.Message.IndexOf("正在中止线程") < 0)
                    {
                        // Each call writes its own file, named from the current time with spaces,
                        // colons and date slashes replaced, plus the millisecond. StreamWriter
                        // overwrites, so two calls in the same millisecond keep only the last.
                        string er = DateTime.Now.ToString() + "," + exp.Message + "," + exp.StackTrace.ToString() + "," + exp.Source.ToString() + "," + exp.TargetSite.ToString() + "," + info;

                        // Create a new file     
                        using (StreamWriter sw = new StreamWriter(Form1.path + "\\logs\\er_" + DateTime.Now.ToString().Replace(" ", "_").Replace(":", "_").Replace("/", "_") + "_" + DateTime.Now.Millisecond.ToString() + ".txt"))
                        {
                            sw.Write(er);
                        }
                        // The post comes after the file is written, so a failed post still leaves
                        // the local file; the post's failure ends in the outer catch.
                        telnolor.my_httpwebrequest.PostData("jianyi=" + er, "http://feedback.example:8181/jianyi.asp", null, "");//网页错误信息
                    }
                }
                else
                {
                    //写日志
                    using (StreamWriter sw = new StreamWriter(Form1.path + "\\logs\\er_" + DateTime.Now.ToString().Replace(" ", "_").Replace(":", "_").Replace("/", "_") + "_" + DateTime.Now.Millisecond.ToString() + ".txt"))
                    {
                        sw.Write(DateTime.Now.ToString() + "," + info);
                    }
                }
            }
            catch
            {
            }
        }

        //判断链接是否是html网页
        public static int html_kind(Uri url)
        {
            string str = "";
            // Checks the whole path, not only its last segment. A path with no dot at all, such as
            // /news/list, counts as a dynamic page (3), while a dot in a directory name moves the
            // path on to the extension checks.
            if (url.AbsolutePath.IndexOf(".") < 0)
            {
                return 3;//动态页面
            }

            str = url.AbsolutePath;

            // The trailing '|' adds an empty extension, which matches any path ending in '.', so
            // such a path returns 2. In "/a.html", "html" is tested before "htm" and matches on
            // its last five characters.
            string pattern = "html|htm|txt|asp|jsp|xml|aspx|php|cgi|shtml|phtml|";

            string[] listStr = pattern.Split('|');

            foreach (string ext in listStr)
            {
                // Matches when the last ext.Length+1 characters are exactly "." + ext,
                // case-sensitive: "/a/b.htm" matches "htm", "/a/b.HTM" does not.
                if (str.Length > ext.Length && str.Substring(str.Length - ext.Length - 1).IndexOf("." + ext) == 0)
                {
                    return 2;//静态页面
                }
            }

            // Binary and media extensions return 0 without any request. The test is case-sensitive
            // like the one above, so /a.JPG falls through to the size check.
            pattern = "rar|swf|doc|xls|docx|pdf|jpg|gif|jpeg|bmp|zip|exe|rm|mp3|mpeg|rmvb|wmv|wma|flv|dll|ico|png|tif|cab|msi|mdb";
            listStr = pattern.Split('|');

            foreach (string ext in listStr)
            {
                if (str.Length > ext.Length && str.Substring(str.Length - ext.Length - 1).IndexOf("." + ext) == 0)//不是可以访问的页面(网页，asp，js等)
                {
                    return 0;
                }
            }

            //是其他文件格式，并且这个文件是大文件，就不要了
            string len = GetHttpLength2(url.AbsoluteUri);
            // Any other extension costs a request. GetHttpLength2 returns the length as text or
            // returns an error message, so a message, "0" or anything IsNumberic rejects gives 0.
            // A missing Content-Length comes back as "-1", which passes IsNumberic and stays below
            // the limit, giving 1.
            if (len == "0" || !IsNumberic(len))
            {
                return 0;
            }


            // 文件大小 is in kilobytes. With 500 the limit is 512000 bytes, so a 600000-byte file
            // returns 0 and a 400000-byte file returns 1.
            if (Convert.ToDouble(len) > 1024 * Convert.ToInt32(Form1.soft_setting.Rows[0]["文件大小"]))//如果超过设定大小，就不读
            {
                return 0;
            }

            return 1;//是静态页文件（下载文件，或者下载页面）


        }

        //用相对路径 关联url，获得绝对路径
        public static string getFullUrl(string url, string parentUrl, string www)
        {

            try
            {
                if ((url.IndexOf("?") < 0 && url.IndexOf("=") > 0) || (url.IndexOf("?") > 0 && url.IndexOf("?") > url.IndexOf("=")) || url.ToLower().StartsWith("http:///") || url == null || url.IndexOf("mailto:") >= 0)
                {
                    return null;
                }

                // &amp; is decoded before the absolute check, so absolute links also come back
                // with a plain '&'.
                url = url.Replace("&amp;", "&");
                if (url.ToLower().StartsWith("http://") || url.ToLower().StartsWith("https://"))
                {
                    return url;

                }

                // Relative links, including root-relative and ../ paths, are resolved against
                // parentUrl. A parentUrl that is not absolute makes MapPath throw, and the catch
                // then returns null.
                return MapPath(url, parentUrl);
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Counts keyword sequences in html; str holds keywords separated by '$'. For each index m
        /// below maxNum, okk sums, over every adjacent keyword pair, how many positions of the next
        /// keyword lie 1 to 5 characters after the m-th position of the current one. m counts when
        /// that sum equals the number of pairs. Example: "ab$cd" in "ab cd" gives positions 0 and
        /// 3, a gap of 3, so the result is 1.
        /// </summary>
        public static int jiangechazhao(string html, string str)
        {
            string[] gjzAr = str.Split('$');


            int maxNum = 0;
            // Row k holds keyword k's positions; unused slots stay 0. A keyword occurs at most
            // html.Length times, so a large page widens the rows past 20000.
            int[,] listNum = new int[gjzAr.Length + 1, Math.Max(20000, html.Length)];
            int k = 0, i;

            for (k = 0; k < gjzAr.Length; k++)
            {
                // Positions may overlap, because GetSubStrCountInStr resumes one character past
                // each match.
                int[] strAr_t = GetSubStrCountInStr(html, gjzAr[k], 0);
                if (maxNum < strAr_t.Length)
                {
                    maxNum = strAr_t.Length;
                }

                for (i = 0; i < strAr_t.Length; i++)
                {
                    listNum[k, i] = strAr_t[i];
                }
            }


            int ok = 0, m, n;
            for (m = 0; m < maxNum; m++)
            {
                int okk = 0;
                for (n = 0; n < gjzAr.Length - 1; n++) //关键词是逐级出现。
                {
                    for (i = 0; i < maxNum; i++)
                    {
                        // The next keyword must start 1 to 5 characters after the start of the
                        // current one, not after its end. In "abcd" with "ab$cd", positions 0 and
                        // 2 give a gap of 2, which counts.
                        if ((listNum[n + 1, i] - listNum[n, m]) <= 5 && (listNum[n + 1, i] - listNum[n, m]) > 0)
                        {
                            okk++;

                        }
                    }
                }


                // With a single keyword there are no pairs, so okk stays 0 and every m counts, and
                // the result is that keyword's number of occurrences.
                if (okk == gjzAr.Length - 1)
                {
                    ok++;
                }
            }


            return ok;

        }

        /// <summary>
        /// Cuts a snippet around a keyword. kind 0 starts at the first case-insensitive match of
        /// gjz; any other kind, when jiangechazhao finds the '$'-separated keywords in sequence,
        /// starts at the first match of the first keyword.
        /// </summary>
        public static string tiqu_str(string html, string gjz, int kind)
        {

            int zhi = 0;
            int n = 0;

            if (kind == 0)
            {
                zhi = html.ToLower().IndexOf(gjz.ToLower());
            }
            else
            {
                // Uses the first case-sensitive occurrence of the first keyword, even when the
                // sequence jiangechazhao found starts somewhere else.
                zhi = jiangechazhao(html, gjz) > 0 ? html.IndexOf(gjz.Split('$')[0]) : -1;
            }


            try
            {
                // n counts the whole of gjz, '$' separators included, plus 40.
                n = gjz.Length + 40;
                string t = "";

                // A match at index 0, like no match, leaves t empty.
                if (zhi > 0)
                {
                    // The 20 leading spaces shift the indexes, so Substring(zhi, n) on the padded
                    // text starts 20 characters before the match. With gjz "abc" at index 100, the
                    // snippet covers original characters 80 to 122: 20 before, the keyword and 20
                    // after. The 40 trailing spaces keep a match near the end in range.
                    string b = "                    " + html + "                                        ";
                    t = b.Substring(zhi, n);

                    // Tabs, line breaks and double quotes are removed and then every space, so the
                    // words of the snippet run together.
                    t = WebTools.ReplaceBadChar(t, "").Replace(" ", "");
                }

                return t;
            }
            catch (Exception y)
            {
                // On failure the caller gets "zhi,n,message" in place of a snippet, so the result
                // is not always page text.
                return zhi.ToString() + "," + n.ToString() + "," + y.Message;
            }
        }

        /// <summary>
        /// 判断url，是否是www或者不同的子域名，是就抓，不是就不抓。trurn true：是一个子域名的网址，false：不是子域名，跳过。
        /// </summary>
        /// <param name="url">链接地址</param>
        /// <returns></returns>
        public static bool processPattern(string url, string www)
        {
            string[] pattern = { 
			       www,                                                
                    "11111111111111111111111111111111111111111111111111111111111111111111"
            };
            // www is used as a case-insensitive regular expression, so a dot in it matches any
            // character. An empty pattern never counts, and the method returns true as soon as any
            // entry matches anywhere in url.
            foreach (string s in pattern)
            {
                if (Regex.IsMatch(url, s, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture) && !s.Equals(""))
                {
                    return true;
                }
            }
            return false;
        }

        //得到绝对页面
        public static string MapPath(string strUrlInCode, string strUrlInPage)
        {
            // Both constructors throw on malformed input, and getFullUrl catches that. A page at
            // /a/c.htm with ../b.htm resolves to /b.htm on the same host.
            Uri Host = new Uri(strUrlInPage);
            Uri RelativeLink = new Uri(Host, strUrlInCode);
            return RelativeLink.ToString();
        }


        //匹配html中的所有标签的值（含有href的标签）
        public static ArrayList GetAbsoluteLink(string html, string site, string www, string now_html_url)
        {
            // Collects distinct in-site links from anchors and from openpop('...') calls in html,
            // resolved against now_html_url, in first-seen order. site and now_html_url must be
            // absolute, or these constructors throw.
            Uri pUrl = new Uri(site);
            Uri nowUrl = new Uri(now_html_url);

            string SourceString = html;
            // Removing the openpop wrapper before anchors are matched makes an href such as
            // javascript:openpop('x') read as x.
            SourceString = SourceString.Replace("javascript:openpop('", "");
            SourceString = SourceString.Replace("')", "");
            string strInParameter = string.Empty;
            const string Pattern = "<a[^>]+href=\\s*(?:(?<href>[^]+)|\"(?<href>[^\"]+)\"|(?<href>[^>\\s]+))\\s*[^>]*>";
            Regex r = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            ArrayList al = new ArrayList();
            MatchCollection mc = r.Matches(SourceString);

            foreach (Match m in mc)
            {
                //strInParameter  -  抓取的标签

                strInParameter = m.Groups["href"].Value.Trim();
                strInParameter = strInParameter.Replace("\"", "");
                strInParameter = strInParameter.Replace("'", "");

                // Each href is resolved against the current page, not against site.
                strInParameter = getFullUrl(strInParameter, now_html_url, www);

                // The openpop pass below sits inside this check, so it runs once for each anchor
                // that gets this far and not at all when none does. The duplicate test stops the
                // repeated passes from adding the same URL twice.
                if (strInParameter != null && strInParameter.Length >= 10)//判断字符串长度
                {

                    //判断是否在自己的域名内
                    try
                    {
                        Uri uri = new Uri(strInParameter);


                        // IndexOf(www) is a plain substring test on the host. html_kind may send a
                        // network request for the link.
                        if (uri.Host.IndexOf(www) >= 0 && WebTools.html_kind(uri) != 0)
                        {
                            //判断是否已经有相同url存在，不存在再加
                            int num_exist = 0;
                            for (int k = 0; k < al.Count; k++)
                            {

                                // An exact, case-sensitive string compare; the linear scan keeps
                                // the first-seen order.
                                if (strInParameter == al[k].ToString())
                                {
                                    num_exist = 1;
                                    break;
                                }
                            }

                            // A URL containing '#' anywhere is left out entirely, not trimmed.
                            if (num_exist == 0 && strInParameter.IndexOf("#") < 0)
                            {
                                al.Add(strInParameter);//剔除#那部分内容
                            }
                        }
                    }
                    catch (Exception)
                    {
 
                    }



                    //重新取url中以javascript:openpop开头的所有内容
                    Regex re = null;
                    Match match = null;
                    re = new Regex(@"javascript:openpop\('(.*?)'\)",
                       RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    // Matches against the lowercased original html rather than SourceString, so
                    // URLs from this pass come out lowercase.
                    match = re.Match(html.ToLower());
                    for (; match.Success; match = match.NextMatch())
                    {
                        strInParameter = match.Groups[1].ToString();
                        strInParameter = getFullUrl(strInParameter, now_html_url, www);

                        if (strInParameter != null)
                        {
                            //判断是否在自己的域名内
                            Uri uri = new Uri(strInParameter);


                            if (uri.Host.IndexOf(www) >= 0 && WebTools.html_kind(uri) != 0)
                            {
                                //判断是否已经有相同url存在，不存在再加
                                int num_exist = 0;
                                for (int k = 0; k < al.Count; k++)
                                {

                                    if (strInParameter == al[k].ToString())
                                    {
                                        num_exist = 1;
                                        break;
                                    }
                                }

                                if (num_exist == 0 && strInParameter.IndexOf("#") < 0)
                                {
                                    al.Add(strInParameter);//剔除#那部分内容
                                }
                            }
                        }
                    }
                }
            }
            return al;
        }

        //把html代码中的frame加进来
        public static ArrayList GetAbsoluteLink_frame(string html, string site, string www)
        {
            // site must be absolute; frame sources are resolved against site, not against the page
            // URL.
            Uri pUrl = new Uri(site);
 
            string strInParameter = string.Empty;
            const string Pattern = "<frame[^>]+src=\\s*(?:(?<src>[^]+)|\"(?<src>[^\"]+)\"|(?<src>[^>\\s]+))\\s*[^>]*>";
            Regex r = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            ArrayList al = new ArrayList();
            MatchCollection mc = r.Matches(html);


            foreach (Match m in mc)
            {
                strInParameter = m.Groups["src"].Value.Trim();
                strInParameter = strInParameter.Replace("\"", "");
                strInParameter = strInParameter.Replace("'", "");


                // Sources of 5 characters or fewer are ignored.
                if (strInParameter.Length > 5)
                {
                    // A src starting with '/' is appended to site as text, so a site ending in '/'
                    // gives a double slash. Other sources go through Uri resolution and are
                    // skipped if that throws.
                    if (strInParameter.Substring(0, 1) != "/")
                    {
                        try
                        {
                            Uri fullURL1 = new Uri(pUrl, strInParameter);
                            strInParameter = fullURL1.ToString();
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    else
                    {
                        strInParameter = site + strInParameter;
                    }
 


                    // Here &amp; is decoded after resolving, whereas getFullUrl decodes first.
                    strInParameter = strInParameter.Replace("&amp;", "&");
                    Uri uri = new Uri(strInParameter);
                    if (uri.Host.IndexOf(www) >= 0 && WebTools.html_kind(uri) != 0)
                    {
                        //判断是否已经有相同url存在，不存在再加
                        int num_exist = 0;
                        for (int k = 0; k < al.Count; k++)
                        {

                            if (strInParameter == al[k].ToString())
                            {
                                num_exist = 1;
                                break;
                            }
                        }

                        if (num_exist == 0 && strInParameter.IndexOf("#") < 0)
                        {
                            al.Add(strInParameter);
                        }
                    }
                }
            }
            return al;
        }

        //获取链接目标内容大小
        public static long GetHttpLength1(string url)
        {
            long length = 0;
            try
            {
                // Sends HEAD with a 5-second timeout. ContentLength is returned only for a 200
                // reply and is -1 when the header is absent. Other statuses give 0, as does any
                // exception, the timeout included.
                HttpWebRequest req = (HttpWebRequest)WebRequest.CreateDefault(new Uri(url));
                req.Method = "HEAD"; //使用HEAD读取http头文件
                req.Timeout = 5000;
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                if (rsp.StatusCode == HttpStatusCode.OK)
                {
                    length = rsp.ContentLength;
                }
                rsp.Close();
                return length;
            }
            catch
            {
                return 0; //url不可用
            }
        }

        public static string GetHttpLength2(string url)
        {
            Uri uri = new Uri(url);
            string str = "";

            // Extensionless paths and the text-page extensions below return a fixed "100" without
            // any request, which reads as a small numeric length.
            if (uri.AbsolutePath.IndexOf(".") < 0)//apsx?,zip 等不需要数字
            {
                return "100";
            }

            str = uri.AbsolutePath;


            string pattern = "html|htm|txt|xml|shtml|phtml|";

            string[] listStr = pattern.Split('|');

            foreach (string ext in listStr)
            {
                if (str.Length > ext.Length && str.Substring(str.Length - ext.Length - 1).IndexOf("." + ext) == 0)
                {
                    return "100";//静态页面
                }
            }







            long length = 0;
            // Each call that gets this far counts one more in liuliang_bingfa and adds 12288 to
            // liuliang, before the request and whether or not it succeeds; these statics live on
            // Form1.
            Form1.liuliang_bingfa++;
            Form1.liuliang += 12288;


            try
            {
                // Unlike GetHttpLength1, this is a GET with a 30-second timeout that follows up to
                // 4 redirects and accepts at most 4 KB of response headers.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                
                req.MaximumAutomaticRedirections = 4;
                req.MaximumResponseHeadersLength = 4;
                req.Timeout = 30000;
                req.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                // ContentLength is -1 when the server sends none.
                length = res.ContentLength;
                res.Close();
                return length.ToString();
            }
            catch (Exception e)
            {
                // Errors come back as the message text, not as an exception, so callers test the
                // result with IsNumberic.
                return e.Message;
            }
        }

        //计算某个字符串中另外字符串出现的次数
        public static int[] GetSubStrCountInStr(string str, string substr, int StartPos)
        {
            // Returns every start position at or after StartPos, overlapping ones included, since
            // the search resumes one character past each hit: "aaa" with "aa" gives [0, 1].
            int pos = -1;
            List<int> plist = new List<int>();
            do
            {
                pos = str.IndexOf(substr, StartPos);
                if (pos > -1)
                {
                    StartPos = pos + 1;
                    plist.Add(pos);
                }
            } while (pos > -1 && StartPos < str.Length);
            return plist.ToArray();//返回子字符串在源字符串中出现的位置
        }

        //截取字符串，并且根据操作方式，返回某个字符串(不含关键词)
        public static string GetContent(string str, string start, string last, int n)
        {
            // Matching ignores case, but the slices keep the original casing. Cases 1 to 6 need
            // both start and last in str, while cases 7 to 14 run only when last is absent, so
            // picking one of them while last is present gives "". With "x<b>y</b>z", "<b>" and
            // "</b>", n 1 gives "<b>y</b>" and n 2 gives "y".
            try
            {

                if (str.ToLower().IndexOf(start.ToLower()) >= 0)
                {

                    if (str.ToLower().IndexOf(last.ToLower()) >= 0)
                    {
                        switch (n)
                        {
                            // Cases 1 and 2 cut from the first start to the first last that
                            // follows it; case 2 leaves both markers out.
                            case 1:
                                str = str.Substring(str.ToLower().IndexOf(start.ToLower()), str.Length - str.ToLower().IndexOf(start.ToLower()));
                                str = str.Substring(0, str.ToLower().IndexOf(last.ToLower()) + last.Length);
                                break;
                            case 2:
                                str = str.Substring(str.ToLower().IndexOf(start.ToLower()) + start.Length, str.Length - str.ToLower().IndexOf(start.ToLower()) - start.Length);
                                str = str.Substring(0, str.ToLower().IndexOf(last.ToLower()));

                                break;
                            // Cases 3 and 4 take the last start and then the last last after it;
                            // cases 5 and 6 run from the first start to the last last.
                            case 3:
                                str = str.Substring(str.ToLower().LastIndexOf(start.ToLower()), str.Length - str.ToLower().LastIndexOf(start.ToLower()));
                                str = str.Substring(0, str.ToLower().LastIndexOf(last.ToLower()) + last.Length);

                                break;
                            case 4:
                                str = str.Substring(str.ToLower().LastIndexOf(start.ToLower()) + start.Length, str.Length - str.ToLower().LastIndexOf(start.ToLower()) - start.Length);
                                str = str.Substring(0, str.ToLower().LastIndexOf(last.ToLower()));

                                break;
                            case 5:
                                str = str.Substring(str.ToLower().IndexOf(start.ToLower()), str.Length - str.ToLower().IndexOf(start.ToLower()));
                                str = str.Substring(0, str.ToLower().LastIndexOf(last.ToLower()) + last.Length);
                                break;
                            case 6:
                                str = str.Substring(str.ToLower().IndexOf(start.ToLower()) + start.Length, str.Length - str.ToLower().IndexOf(start.ToLower()) - start.Length);
                                str = str.Substring(0, str.ToLower().LastIndexOf(last.ToLower()));
                                break;
                            // An unknown n with both markers present gives "", one with last
                            // absent gives 无, and a missing start gives 无！.
                            default:
                                str = "";
                                break;
                        }
                    }
                    else
                    {
                        switch (n)
                        {
                            // Cases 7 to 10 keep the text before start, through it (7, 9) or up to
                            // it (8, 10), at its first (7, 8) or last (9, 10) occurrence. Cases 11
                            // to 14 keep the text from start on, with it (11, 13) or without it
                            // (12, 14), at its first (11, 12) or last (13, 14) occurrence.
                            case 7:
                                str = str.Substring(0, str.ToLower().IndexOf(start.ToLower()) + start.Length);

                                break;
                            case 8:
                                str = str.Substring(0, str.ToLower().IndexOf(start.ToLower()));

                                break;
                            case 9:
                                str = str.Substring(0, str.ToLower().LastIndexOf(start.ToLower()) + start.Length);

                                break;
                            case 10:
                                str = str.Substring(0, str.ToLower().LastIndexOf(start.ToLower()));

                                break;
                            case 11:
                                str = str.Substring(str.ToLower().IndexOf(start.ToLower()), str.Length - str.ToLower().IndexOf(start.ToLower()));
                                break;
                            case 12:
                                str = str.Substring(str.ToLower().IndexOf(start.ToLower()) + start.Length, str.Length - str.ToLower().IndexOf(start.ToLower()) - start.Length);

                                break;
                            case 13:
                                str = str.Substring(str.ToLower().LastIndexOf(start.ToLower()), str.Length - str.ToLower().LastIndexOf(start.ToLower()));

                                break;
                            case 14:
                                str = str.Substring(str.ToLower().LastIndexOf(start.ToLower()) + start.Length, str.Length - str.ToLower().LastIndexOf(start.ToLower()) - start.Length);

                                break;
                            default:
                                str = "无";
                                break;
                        }
                    }
                    return str;
                }
                return "无！";
            }
            catch
            {
                // Any Substring out of range ends here, as when last appears only before start in
                // cases 2, 4 and 6.
                return "无！";
            }
        }





        //判断字符串是不是数字
        public static bool IsNumberic(string oText)
        {



            // Accepts at most one '.', and the rest, with the dot removed, must parse as Int32.
            // "12.5" and "-1" pass; "1.2.3", "abc" and values beyond the Int32 range fail.
            if (SubstringCount(oText, ".") > 1)
            {
                return false;
            }
            try
            {
                Convert.ToInt32(oText.Replace(".", ""));
                return true;
            }
            catch
            {
                return false;
            }
        }

        //2个字符串中，比较出现次数
        public static int SubstringCount(string str, string substring)
        {
            // Counts non-overlapping occurrences from the length lost when all of them are
            // removed: "a.b.c" with "." gives (5 - 3) / 1 = 2, and "aaa" with "aa" gives 1.
            if (str.Contains(substring))
            {
                string strReplaced = str.Replace(substring, "");
                return (str.Length - strReplaced.Length) / substring.Length;
            }
            return 0;
        }

        //去掉html标签
        public static string StripHTML2(string strhtml)
        {
            // Removes everything from '<' to the next '>', then turns tabs, line breaks and quotes
            // into spaces. Entities such as &nbsp; are kept.
            string parStr = strhtml;
            // [^>] also matches line breaks, so a tag spread over several lines is removed before
            // line breaks are turned into spaces.
            Regex r = new Regex(@"<[^>]+>|</[^>]+>");//去掉正则未匹配的标签


            parStr = r.Replace(parStr, "");
            parStr = ReplaceBadChar(parStr, " ");

            return parStr;
        }


        //去掉双引号，（需要入库的字符串）
        public static string ReplaceBadChar(string str, string pestr)
        {
            // Null or empty input returns "" before any replacement.
            if (str == "" || str == null)
            {
                return "";
            }
            try
            {
                // CR and LF are replaced separately, so a "\r\n" pair becomes two copies of pestr,
                // and an empty pestr simply deletes the characters.
                StringBuilder str1 = new StringBuilder(str);
                str1.Replace(char.ConvertFromUtf32(Convert.ToInt32("0009", 16)), pestr);      //tab      
                str1.Replace(char.ConvertFromUtf32(Convert.ToInt32("000a", 16)), pestr);      //换行  
                str1.Replace(char.ConvertFromUtf32(Convert.ToInt32("000d", 16)), pestr);      //回车  
                str1.Replace(char.ConvertFromUtf32(Convert.ToInt32("0022", 16)), pestr);      //"  


                return str1.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }






        //返回系统cpu信息
        public static string GetCpuInfo()
        {
            // Returns the first processor whose Name and CurrentClockSpeed read without error, as
            // name, clock in MHz and Environment.ProcessorCount, which counts the logical
            // processors of the whole machine. Gives 未知 when no processor succeeds.
            ManagementObjectSearcher MOS = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");

            foreach (ManagementObject mo in MOS.Get())
            {
                try
                {
                    return mo.GetPropertyValue("Name").ToString() + "," + mo.GetPropertyValue("CurrentClockSpeed").ToString() + " Mhz," + System.Environment.ProcessorCount.ToString() + " 个处理器";
                }
                catch
                { }
            }
            return "未知";
        }

        public static string GetCpuID()
        {
            // Returns the ProcessorId of the first Win32_Processor instance, or null when WMI
            // returns none.
            ManagementClass mcCpu = new ManagementClass("Win32_Processor");
            ManagementObjectCollection query = mcCpu.GetInstances();
            foreach (ManagementObject mObject in query)
            {
                return mObject.Properties["ProcessorId"].Value.ToString();
            }

            return null;
        }


        private string GetInfo(string URL)
        {
            string Info = "";

            // The type is the text after the last '.' anywhere in URL and the name is the text
            // after the last '/': a path ending in /files/a.tar.gz gives GZ and a.tar.gz.
            string type = URL.Substring(URL.LastIndexOf(".") + 1, URL.Length - URL.LastIndexOf(".") - 1);
            Info = "类型：" + type.ToUpper();
            string name = URL.Substring(URL.LastIndexOf("/") + 1, URL.Length - URL.LastIndexOf("/") - 1);
            Info = Info + "|名称：" + name;
            long size = 0;
            if (URL.ToLower().StartsWith("http://"))
            {
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(URL);

                httpReq.MaximumAutomaticRedirections = 4;
                httpReq.MaximumResponseHeadersLength = 4;
                httpReq.Credentials = CredentialCache.DefaultCredentials;
                // A full GET is sent, and only its ContentLength and Server header are used.
                HttpWebResponse httpRes = (HttpWebResponse)httpReq.GetResponse();
                size = httpRes.ContentLength;
                Info = Info + "|大小：" + GetSize(size) + "|额外信息：" + httpRes.Server;
                httpRes.Close();


            }
            else if (URL.ToLower().StartsWith("ftp://"))
            {
                FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(URL);
                // SIZE asks the FTP server for the file length, which arrives as ContentLength.
                ftpReq.Method = "SIZE";
                ftpReq.UseBinary = true;
                FtpWebResponse ftpRes = null;

                ftpRes = (FtpWebResponse)ftpReq.GetResponse();
                Stream ftpStream = ftpRes.GetResponseStream();
                size = ftpRes.ContentLength;
                ftpStream.Close();
                ftpRes.Close();
                Info = Info + "|大小：" + GetSize(size) + "|额外信息：" + ftpRes.WelcomeMessage;

            }
            else
            {
                Info = Info + "|大小：无法检测";
            }
            return Info;
        }

        public static string GetSize(long L)
        {
            float var = 0;

            string Unit = "";
            // Picks the largest unit the value reaches and prints two decimals with the current
            // culture's separator. Anything under 1 MB, bytes included, is shown in KB: 512 gives
            // 0.50KB and 1572864 gives 1.50MB.
            if (L >= 1024 * 1024 * 1024)
            {
                var = L / (1024f * 1024 * 1024);
                Unit = "GB";
            }
            else if (L >= 1024 * 1024)
            {
                var = L / (1024f * 1024);
                Unit = "MB";
            }
            else
            {
                var = L / 1024f;
                Unit = "KB";
            }
            string VarString = var.ToString("0.00");


            return VarString + Unit;

        }
        /// <summary>
        /// Passed by ref to GlobalMemoryStatus, which fills it in place. The fields must keep this
        /// order and type, because the native call reads the struct's default sequential layout.
        /// </summary>
        public struct MEMORY_INFO
        {
            public uint dwLength; //当前结构体大小
            public uint dwMemoryLoad; //当前内存使用率
            public uint dwTotalPhys; //总计物理内存大小
            public uint dwAvailPhys; //可用物理内存大小
            public uint dwTotalPageFile; //总计交换文件大小
            public uint dwAvailPageFile; //可用交换文件大小
            public uint dwTotalVirtual; //总计虚拟内存大小
            public uint dwAvailVirtual; //可用虚拟内存大小

        }
    }

}
