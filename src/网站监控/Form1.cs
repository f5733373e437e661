using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace 网站监控
{
    /// <summary>
    /// The main window. Holds the program's folder, the static DataTables that dingyi defines and
    /// the traffic counters that WebTools grows.
    /// </summary>
    public class Form1 : Form
    {
        public static string path = Application.StartupPath;//程序目录

        public static DataTable dt_url_test = new DataTable();
        public static DataTable temp_net = new DataTable();
        public static DataTable web_setting = new DataTable();
        public static DataTable xml_bmd = new DataTable();
        public static DataTable soft_setting = new DataTable();

        public static int liuliang_bingfa = 0;//并发请求数
        public static long liuliang = 0;//流量

        /// <summary>
        /// Defines the five tables, so only one Form1 may be made per process; then loads 文件大小
        /// (kilobytes) from App.config and makes the logs folder that logs_w writes to.
        /// </summary>
        public Form1()
        {
            this.Text = "网站监控";

            dingyi.dingyi_dt_url_test();
            dingyi.dingyi_temp_net();
            dingyi.dingyi_web_setting();
            dingyi.dingyi_xml_bmd();
            dingyi.dingyi_soft_setting();

            soft_setting.Rows[0]["文件大小"] = ConfigurationManager.AppSettings["文件大小"];

            Directory.CreateDirectory(path + "\\logs");
        }
    }
}
