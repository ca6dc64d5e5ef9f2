/*
 * On a button click, reads one row per host from a SQL Server database and passes each host to
 * shulu.GetbaiduSL. Each result, a count and a date, is added to listBox1, followed by the elapsed
 * time in whole seconds. The lookups run one after another inside the click handler, so the form
 * waits until the last one returns.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace zztool
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }


        private void button1_Click(object sender, EventArgs e)
        {
            DateTime start_time;
            TimeSpan span;
            try
            {
                start_time = DateTime.Now;  //开始计时   

                // The connection string comes from the configuration entry named "ZzZz". If that
                // entry is missing, the indexer yields null and reading ConnectionString throws,
                // which ends in the catch below.
                SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings["ZzZz"].ConnectionString);

            
                // row_number restarts at 1 for each host and numbers its rows newest cdate first,
                // so bh = 1 keeps exactly one row per host, the newest. The left join keeps hosts
                // with no hostingsl row, with null cdate and title.
                string allsql = "select host,cdate,title from (select hosting.host,sl.cdate,sl.title,row_number() over (partition by host order by cdate desc) as bh from hosting left join hostingsl as sl on sl.hostingid = hosting.hostingid )as T where t.bh = 1";
            
                SqlDataAdapter sda = new SqlDataAdapter(allsql, sqlcon);
                DataTable dt = new DataTable();
                // Fill opens the closed connection itself and closes it again when it is done.
                sda.Fill(dt);
                DataView dv = new DataView(dt);
                foreach (DataRowView drv in dv)
                {
                    string num = shulu.GetbaiduSL(drv["host"].ToString());
                    // GetbaiduSL always returns text containing a '*', so parts[1] exists.
                    string[] parts = num.Split('*');
                    string numb;
                    string numbdate;
                    numb = parts[0];
                    numbdate = parts[1];

                    listBox1.Items.Add("站:" +drv["host"].ToString() + " 数量:" + numb + "日期:" + numbdate);
                }

                span = DateTime.Now.Subtract(start_time);  //计时   
                // Casting TotalSeconds to int drops the fraction, so 75.9 seconds is shown as 75.
                listBox1.Items.Add("已经完成！"+ ((int)span.TotalSeconds).ToString());  
            }
            catch (Exception ex)
            {
                // Any failure ends the run; lines already listed stay, and the reason is listed in
                // place of the finish line.
                listBox1.Items.Add(ex.Message);
                return;

            }

            
        }




      






        private void Form1_Load(object sender, EventArgs e)
        {
            
      

        }

       
    }


        }
