/*
 * Defines the column schemas of five shared static DataTables held on Form1, with one method per
 * table adding named, typed columns. The tables are not created here, so each must already exist
 * before its method runs. Each method should run only once, because adding a column whose name
 * already exists throws DuplicateNameException. Only the settings table also gets a row.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Net.Sockets;

namespace 网站监控
{
    class dingyi
    {
        public static void dingyi_dt_url_test ()
        {
            Form1.dt_url_test.Columns.Add("url", typeof(System.String));
            Form1.dt_url_test.Columns.Add("源url", typeof(System.String));
            Form1.dt_url_test.Columns.Add("url编码类型", typeof(System.String));
        }
        public static void dingyi_temp_net ()
        {
            Form1.temp_net.Columns.Add("运营商", typeof(System.String));
            Form1.temp_net.Columns.Add("网站名称", typeof(System.String));
            Form1.temp_net.Columns.Add("网站地址", typeof(System.String));
            Form1.temp_net.Columns.Add("域名格式", typeof(System.String));
            Form1.temp_net.Columns.Add("监控", typeof(System.String));
            Form1.temp_net.Columns.Add("联系方式", typeof(System.String));
            // This column and the page-count column are Int32, so values stored there must be
            // integers or DBNull, unlike the text columns beside them.
            Form1.temp_net.Columns.Add("网站影响力", typeof(System.Int32));
            Form1.temp_net.Columns.Add("检测", typeof(System.String));
            Form1.temp_net.Columns.Add("备案号", typeof(System.String));
            Form1.temp_net.Columns.Add("页面数", typeof(System.Int32));
        }
        public static void dingyi_web_setting ()
        {
            Form1.web_setting.Columns.Add("网络", typeof(System.String));
            Form1.web_setting.Columns.Add("host", typeof(System.String));
            Form1.web_setting.Columns.Add("保持url", typeof(System.String));
            // The delay column is the only non-string column in this table.
            Form1.web_setting.Columns.Add("测试延时", typeof(System.Int32));
        }
        public static void dingyi_xml_bmd ()
        {
            Form1.xml_bmd.Columns.Add("url", typeof(System.String));
            Form1.xml_bmd.Columns.Add("gjz", typeof(System.String));
            Form1.xml_bmd.Columns.Add("md5", typeof(System.String));
        }
        public static void dingyi_soft_setting ()
        {
            // All nine settings columns are strings, even the count-like ones, so any numeric use
            // of them needs parsing.
            Form1.soft_setting.Columns.Add("同时监测网站数", typeof(System.String));
            Form1.soft_setting.Columns.Add("同一网站并发数", typeof(System.String));
            Form1.soft_setting.Columns.Add("监测页面数", typeof(System.String));
            Form1.soft_setting.Columns.Add("文件大小", typeof(System.String));
            Form1.soft_setting.Columns.Add("流量控制", typeof(System.String));
            Form1.soft_setting.Columns.Add("恶意信息类型", typeof(System.String));
            Form1.soft_setting.Columns.Add("监测方式", typeof(System.String));
            Form1.soft_setting.Columns.Add("白名单处理方式", typeof(System.String));
            Form1.soft_setting.Columns.Add("抓链接时间", typeof(System.String));

            // NewRow must come after the columns are added so the row carries all nine fields.
            // Each field starts as DBNull, and the table ends up with exactly one blank row.
            DataRow newrow = Form1.soft_setting.NewRow();
            Form1.soft_setting.Rows.Add(newrow);
        }

    }
}
