/*
 * Merges the Sheet1 worksheet of several Excel files into one grid and exports that grid as a CSV
 * file. Button1 adds paths to ListBox1, and each change copies the list into myfile. Button4 calls
 * read_Excel, which loads every file in myfile, takes a header row from the data when needed,
 * merges all tables into table 0 and binds it to DataGridView1. read_Excel also sets filecount,
 * which Button7 checks before export. Small merges export straight away through daochu. Larger
 * ones show WebBrowser1 and export only when DocumentCompleted reports a set page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace WindowsApplication1
{
    public partial class Form1
    {
        #region Event Handling

        private void Button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.Multiselect = true;
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ListBox1.Items.AddRange(OpenFileDialog1.FileNames);
                // myfile is rebuilt from the whole list, not appended to, so it always mirrors
                // ListBox1 in order, duplicates included.
                myfile = ListBox1.Items.Cast<string>().ToArray();
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            var selectItem = ListBox1.SelectedIndex;
            ListBox1.Items.Remove(ListBox1.SelectedItem);
            myfile = ListBox1.Items.Cast<string>().ToArray();
            // Shows the index of the removed item, or -1 when nothing was selected.
            Interaction.MsgBox(selectItem);
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            // '清空
            ListBox1.Items.Clear();
            DataGridView1.DataSource = null;
            WebBrowser1.Visible = false;
            WebBrowser1.Navigate("about:blank");
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            WebBrowser1.Visible = false;
            // At least two entries are required before merging; the result of read_Excel is not
            // used here.
            if (ListBox1.Items.Count < 2)
            {
                Interaction.MsgBox("请先添加多个需要合并的电子表格文件！");
            }
            else
            {
                read_Excel(myfile[0]);
                DataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Only the extension of filePath is checked; the loop below reads every path in myfile, so
        /// filePath just gates the run. Returns true only when the merged table has rows.
        /// </summary>
        private bool read_Excel(string filePath)
        {
            int l_title = 0;
            var flag = false;
            DataGridView1.DataSource = null;
            // filecount is set before any file is opened, so Button7 sees a nonzero count even if
            // reading later fails.
            filecount = ListBox1.Items.Count;
            try
            {
                // Matches any extension starting with ".xls", such as .xls or .xlsx. The check is
                // case sensitive, so ".XLS" is rejected.
                if (LikeOperator.LikeString(Path.GetExtension(filePath), ".xls*", CompareMethod.Binary) == false)
                {
                    Interaction.MsgBox("导入Excel失败!失败原因：选择的不是Excel文件", MsgBoxStyle.OkOnly, "错误提示");
                    return flag;
                }

                // UBound gives the last index, so for 3 files the bar runs 0 to 2, matching the x
                // values set below.
                ToolStripProgressBar1.Maximum = Information.UBound(myfile, 1);
                var ds = new DataSet();
                for (int x = 0, loopTo = Information.UBound(myfile, 1); x <= loopTo; x++)
                {
                    // HDR=False makes the provider name the columns F1, F2, and so on, and keep
                    // the first sheet row as data; IMEX=1 reads mixed columns as text.
                    string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + myfile[x] + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                    using (var cn = new OleDbConnection(strConn))
                    {
                        cn.Open();
                        string strSql = "SELECT * FROM  [Sheet1$]  ";
                        var ada = new OleDbDataAdapter(strSql, cn);
                        // Tables are named by index and added in order, so ds.Tables[x] is the
                        // table just filled for file x.
                        ada.Fill(ds, "表" + Conversions.ToString(x));
                        cn.Close();
                    }
                    // A last column named with an F means the default names are in place, so a
                    // header row is searched for in the data.
                    if (Operators.CompareString(Strings.Left(ds.Tables[x].Columns[ds.Tables[x].Columns.Count - 1].ColumnName, 1), "F", false) == 0)
                    {
                        int j = 0;
                        l_title = 0;
                        do
                        {
                            if (Operators.CompareString(ds.Tables[x].Rows[j][ds.Tables[x].Columns.Count - 1].ToString(), "", false) != 0)
                            {
                                l_title = j + 2;
                                break;
                            }

                            j = j + 1;
                        }
                        while (j <= 5 & j < ds.Tables[x].Rows.Count);
                        if (l_title > 0)
                        {
                            // Columns take their names from row l_title-2, row 2 in the example.
                            // Merge below matches columns by these names.
                            for (int k = 0, loopTo1 = ds.Tables[x].Columns.Count - 1; k <= loopTo1; k++)
                                ds.Tables[x].Columns[k].ColumnName = ds.Tables[x].Rows[l_title - 2][k].ToString();
                            // Deletes rows 0 through l_title-2, the header row included. Delete
                            // only marks rows, so the grid's view hides them.
                            for (int l = 0, loopTo2 = l_title - 2; l <= loopTo2; l++)
                                ds.Tables[x].Rows[l].Delete();
                        }
                    }

                    ToolStripProgressBar1.Value = x;
                }

                ToolStripProgressBar1.Value = 0;
                for (int m = 1, loopTo3 = Information.UBound(myfile, 1); m <= loopTo3; m++)
                {
                    // Every table merges into table 0. Columns missing from table 0 are added, and
                    // rows from files with other headers land in those columns.
                    ds.Tables[0].Merge(ds.Tables[m]);
                    ToolStripProgressBar1.Value = m;
                }

                DataGridView1.DataSource = ds.Tables[0];
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The grid has a blank new-row line at the end, so RowCount-1 is the data row
                    // count.
                    ToolStripStatusLabel1.Text = Conversions.ToString(DataGridView1.RowCount - 1);
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("读取Excel数据失败!失败原因：" + ex.Message, MsgBoxStyle.OkOnly, "错误提示");
                flag = false;
            }

            return flag;
        }

        private void Button7_Click(object sender, EventArgs e)
        {
            int p;
            if (filecount <= 0)
            {
                Interaction.MsgBox("先合并后导出！");
            }
            else
            {
                ToolStripProgressBar1.Value = 0;
                if (filecount < 10)
                {
                    WebBrowser1.Visible = false;
                    daochu();
                    // '导出方法 合并后的表格为：DataGridView1.DataSource
                }
                else
                {
                    WebBrowser1.Visible = true;
                    // Example: 60 files and 25000 rows. Int(59/50)+1 gives 2; 25000-12000 is
                    // 13000, over 10000, so 1 is added, making 3; times 100 gives 300, sent as the
                    // money query value.
                    p = (int)Math.Round(Conversion.Int((filecount - 1) / 50d) + 1d);
                    if (DataGridView1.RowCount - filecount * 200 > 10000)
                        p = (int)Math.Round(p + Conversion.Int((DataGridView1.RowCount - filecount * 200) / 10000d));
                    p = p * 100;
                    WebBrowser1.Navigate("http://www.merge-helper.example/Wxpay/example/native.php?baobei=新电子表格合并助手&money=" + Conversions.ToString(p));
                }
            }
        }

        private void daochu()
        {
            string fileName;
            string str;
            string str_csv;
            int csvnum;
            try
            {
                SaveFileDialog1.Title = "文件保存到";
                SaveFileDialog1.Filter = "csv文件|*.csv";
                SaveFileDialog1.FileName = "导出文件";
                SaveFileDialog1.DefaultExt = "csv";
                SaveFileDialog1.AddExtension = true;
                if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                fileName = SaveFileDialog1.FileName;
                // Also quits when OpenFileDialog1 has no file name.
                if (Operators.CompareString(fileName, "", false) == 0 | Operators.CompareString(OpenFileDialog1.FileName, "", false) == 0)
                {
                    return;
                }

                // Nothing is written unless the chosen name ends in .csv; AddExtension and
                // DefaultExt usually ensure that.
                if (Operators.CompareString(Strings.Right(fileName, 4), ".csv", false) == 0) // '“CSV文件”另存为“ANSI编码的CSV文件
                {
                    str_csv = "";
                    csvnum = -1;
                    for (int loopTo = DataGridView1.ColumnCount - 1, m = 0; m <= loopTo; m++)
                    {
                        // Each header cell, like each data cell, ends with a comma, so every line
                        // has a trailing comma.
                        str_csv = str_csv + csvField(DataGridView1.Columns[m].Name) + ",";
                        // Only the last column whose trimmed name starts with the given three
                        // characters is kept in csvnum.
                        if (Operators.CompareString(Strings.Left(Strings.Trim(DataGridView1.Columns[m].Name), 3), "身份证", false) == 0)
                            csvnum = m;
                    }

                    str_csv = str_csv + "\r\n";
                    if (csvnum > -1)
                    {
                        // '如果csvnum>-1就说明有身份证列，身份证一般都是18-19位的数字，但是excel会把相同刑事按科学计数法显示
                        for (int o = 0, loopTo1 = DataGridView1.Rows.Count - 2; o <= loopTo1; o++)
                        {
                            for (int n = 0, loopTo2 = DataGridView1.ColumnCount - 1; n <= loopTo2; n++)
                            {
                                str = "";
                                // DBNull cells become empty strings before quoting.
                                if (DataGridView1.Rows[o].Cells[n].Value != DBNull.Value)
                                    str = Conversions.ToString(DataGridView1.Rows[o].Cells[n].Value);
                                if (csvnum == n)
                                    str = "\"\t" + str.Replace("\"", "\"\"") + "\"";
                                else
                                    str = csvField(str);
                                str_csv = str_csv + str + ",";
                            }

                            str_csv = str_csv + "\r\n";
                        }
                    }
                    else
                    {
                        for (int p = 0, loopTo3 = DataGridView1.Rows.Count - 2; p <= loopTo3; p++)
                        {
                            for (int q = 0, loopTo4 = DataGridView1.ColumnCount - 1; q <= loopTo4; q++)
                                str_csv = str_csv + csvField(Convert.ToString(DataGridView1.Rows[p].Cells[q].Value)) + ","; // '每行数据之间用"，"隔，这样Excel读出来才能区分列，如果要导出txt文件，请用“\t“隔开
                            str_csv = str_csv + "\r\n"; // '末行用回车结尾
                        }
                    }

                    writeTxt(fileName, str_csv);
                    Interaction.MsgBox("导出完毕！保存位置：" + fileName, MsgBoxStyle.OkOnly);
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("错误：" + ex.Message, MsgBoxStyle.OkOnly, "错误提示");
            }
        }

        // '含逗号、引号或换行的值加引号，引号写两次
        private static string csvField(string str)
        {
            // Example: a,b becomes "a,b" and say "hi" becomes "say ""hi""". Plain values pass
            // through unchanged.
            if (str.IndexOfAny(new[] { ',', '"', '\r', '\n' }) > -1)
                str = "\"" + str.Replace("\"", "\"\"") + "\"";
            return str;
        }

        private void Button9_Click(object sender, EventArgs e)
        {
            Interaction.MsgBox("关闭程序请单击窗体右上角的X");
        }

        public object writeTxt(string fileName, string str)
        {
            // Overwrites any existing file, since append is false, and writes in GB2312 encoding.
            // The returned true is never checked by daochu.
            My.MyProject.Computer.FileSystem.WriteAllText(fileName, str, false, Encoding.GetEncoding("GB2312"));
            return true;
        }

        private void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Export starts only when a page loads at this exact address, compared case
            // sensitively.
            if (Operators.CompareString(WebBrowser1.Url.ToString(), "http://www.merge-helper.example/Wxpay/example/success.php", false) == 0)
            {
                WebBrowser1.Visible = false;
                daochu();
            }
        }

        #endregion

        public Form1()
        {
            // InitializeComponent assigns the controls through their properties, and those setters
            // hook up the Click, Paint and DocumentCompleted handlers.
            FormClosing += Form1_FormClosing;
            __ENCAddToList(this);
            InitializeComponent();
            WebBrowser1.Visible = true;
            WebBrowser1.Navigate("www.merge-helper.example/ktz/hbzs_help.html");
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Choosing No cancels the close.
            if (Interaction.MsgBox("确定要退出程序吗?", MsgBoxStyle.YesNo) == MsgBoxResult.No)
                e.Cancel = true;
        }

        private void Button8_Click(object sender, EventArgs e)
        {
            WebBrowser1.Visible = true;
            WebBrowser1.Navigate("www.merge-helper.example/ktz/hbzs_help.html");
        }

        private void SplitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
