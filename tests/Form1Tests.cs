/*
 * Drives Form1 as a user would, clicking its buttons and answering the modal dialogs those clicks
 * open, then checks the list, grid, status text, browser pane and exported CSV. Each test gets a
 * new shown form, which is disposed afterwards. A click that opens a modal dialog does not return
 * until the dialog closes, so Answer replies from a timer that ticks inside the dialog's message
 * loop. Tests run one at a time because that timer searches Application.OpenForms, which every
 * form in the process shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form1Tests : IDisposable
{
    /// <summary>
    /// Workbooks such as jan.xlsx and feb.xls are looked up in a data folder beside the test
    /// binaries.
    /// </summary>
    static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
    readonly Form1 form = new Form1();

    public Form1Tests()
    {
        // The form must be shown, since a control's Visible reads false while its parent is
        // hidden, and the Visible checks below would then fail.
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    // Runs the action and answers each modal dialog it opens with the next answer, as a user would
    // (unanswered ones are closed); returns the text of each message box, or the title of each other dialog.
    static List<string> Answer(Action action, params Action<Form>[] answers)
    {
        var seen = new List<string>();
        var handled = new HashSet<Form>();
        var queue = new Queue<Action<Form>>(answers);
        // A Windows Forms timer ticks on the UI thread, so it keeps firing while action is blocked
        // in a modal dialog's message loop.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // handled.Add inside the predicate marks a modal form the first time it is found and
            // returns false after that, so a dialog still open on later ticks is not answered
            // twice.
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && handled.Add(f));
            if (dialog == null)
                return;
            // Message boxes keep their text in this private field; other dialogs lack it, the
            // lookup gives null, and the dialog's title is recorded instead.
            var text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog);
            seen.Add((string)text ?? dialog.Text);
            if (queue.Count > 0)
                queue.Dequeue()(dialog);
            else
                dialog.Close();
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            // The timer is disposed even when action throws, so it cannot answer the dialogs of a
            // later test.
            timer.Dispose();
        }

        return seen;
    }

    static Action<Form> Press(string button)
    {
        // Buttons are matched by their exact caption, such as OK, Yes, No, Open, Save or Cancel.
        return dialog => dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
    }

    static Action<Form> Pick(string file, string button)
    {
        return dialog =>
        {
            // The file name goes into the dialog's one editable combo box, the DropDown one,
            // before the button confirms it.
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            Press(button)(dialog);
        };
    }

    void Add(params string[] names)
    {
        foreach (var name in names)
            Answer(form.Button1.PerformClick, Pick(Path.Combine(Data, name), "Open"));
    }

    List<string> Merge(params string[] names)
    {
        Add(names);
        // Only the dialogs shown by the merge are returned; those from adding files are dropped.
        return Answer(form.Button4.PerformClick, Press("OK"));
    }

    object[] Column(int index)
    {
        // The grid's blank new-row line is skipped, so the length equals the number of merged
        // rows.
        return form.DataGridView1.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[index].Value).ToArray();
    }

    [Fact]
    public void Start_OpensMainWindowWithBrowserPane()
    {
        Assert.Equal("企讯达电子表格合并助手", form.Text);
        Assert.True(form.Button1.Visible);
        Assert.True(form.WebBrowser1.Visible);
    }

    [Fact]
    public void Exit_TellsHowToClose()
    {
        Assert.Equal(new[] { "关闭程序请单击窗体右上角的X" }, Answer(form.Button9.PerformClick, Press("OK")));
        Assert.False(form.IsDisposed);
    }

    [Fact]
    public void Closing_AsksFirst_NoKeepsWindowOpen_YesCloses()
    {
        Assert.Equal(new[] { "确定要退出程序吗?" }, Answer(form.Close, Press("No")));
        Assert.False(form.IsDisposed);
        Answer(form.Close, Press("Yes"));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void AddFiles_ListsPickedFiles_CancelAddsNothing()
    {
        Add("jan.xlsx", "feb.xls");
        Answer(form.Button1.PerformClick, Press("Cancel"));
        Assert.Equal(new[] { Path.Combine(Data, "jan.xlsx"), Path.Combine(Data, "feb.xls") }, form.ListBox1.Items.Cast<string>());
    }

    [Fact]
    public void Remove_DropsSelectedFileFromListAndMerge()
    {
        Add("jan.xlsx", "feb.xls", "nosheet.xlsx");
        form.Button2.Visible = true; // 删除 is hidden in the designer
        form.ListBox1.SelectedIndex = 2;
        Answer(form.Button2.PerformClick, Press("OK"));
        Assert.Equal(new[] { Path.Combine(Data, "jan.xlsx"), Path.Combine(Data, "feb.xls") }, form.ListBox1.Items.Cast<string>());
        // nosheet.xlsx would make the merge report a failure, so seeing no dialog shows it was
        // removed; jan.xlsx and feb.xls give the 5 rows.
        Assert.Empty(Answer(form.Button4.PerformClick, Press("OK")));
        Assert.Equal(5, Column(0).Length);
    }

    [Fact]
    public void SimpleMerge_JoinsSheet1OfEachFileBelowItsHeader()
    {
        Assert.Empty(Merge("jan.xlsx", "feb.xls"));
        Assert.Equal(new[] { "姓名", "身份证号", "部门", "电话" }, form.DataGridView1.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
        Assert.Equal(new object[] { "张三", "李四", "王五", "赵六", "钱七" }, Column(0));
        Assert.Equal("11010119850202567X", Column(1)[1]);
        // The status label shows the merged row count: two rows from jan.xlsx plus three from
        // feb.xls.
        Assert.Equal("5", form.ToolStripStatusLabel1.Text);
    }

    [Fact]
    public void SimpleMerge_SheetWithNoHeaderFoundInLastColumn_IsKeptAsRead()
    {
        // short.xlsx has three rows and an empty last column, after jan.xlsx whose header is its second row
        Assert.Empty(Merge("jan.xlsx", "short.xlsx"));
        Assert.Equal(new[] { "姓名", "身份证号", "部门", "电话", "F1", "F2", "F3", "F4", "F5" }, form.DataGridView1.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
        // Column 4 is F1 of short.xlsx: jan.xlsx's two rows have no value there, then all three
        // rows of short.xlsx follow, its header row included.
        Assert.Equal(new object[] { DBNull.Value, DBNull.Value, "姓名", "孙八", "周九" }, Column(4));
    }

    [Fact]
    public void SimpleMerge_OfOneFile_AsksForMore()
    {
        Assert.Equal(new[] { "请先添加多个需要合并的电子表格文件！" }, Merge("jan.xlsx"));
        Assert.Null(form.DataGridView1.DataSource);
    }

    [Fact]
    public void SimpleMerge_WithoutSheet1_ReportsFailureAndShowsNoRows()
    {
        var seen = Merge("jan.xlsx", "nosheet.xlsx");
        Assert.StartsWith("读取Excel数据失败!失败原因：", Assert.Single(seen));
        Assert.Null(form.DataGridView1.DataSource);
    }

    [Fact]
    public void Clear_EmptiesListAndGridAndHidesBrowser()
    {
        Merge("jan.xlsx", "feb.xls");
        // Button8 shows the browser first, so the check below proves that Button3 hides it again.
        form.Button8.PerformClick();
        form.Button3.PerformClick();
        Assert.Empty(form.ListBox1.Items);
        Assert.Null(form.DataGridView1.DataSource);
        Assert.False(form.WebBrowser1.Visible);
    }

    [Fact]
    public void Help_ShowsBrowserPane()
    {
        // Button3 hides the browser, which is visible at start, so the check below proves that
        // Button8 shows it.
        form.Button3.PerformClick();
        form.Button8.PerformClick();
        Assert.True(form.WebBrowser1.Visible);
    }

    [Fact]
    public void Export_WritesMergedGridAsGb2312Csv()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        Merge("jan.xlsx", "feb.xls");
        // The save dialog is recorded by its title, then the completion message box by its text.
        var seen = Answer(form.Button7.PerformClick, Pick(file, "Save"), Press("OK"));
        var csv = File.ReadAllText(file, Encoding.GetEncoding("GB2312"));
        File.Delete(file);
        Assert.Equal(new[] { "文件保存到", "导出完毕！保存位置：" + file }, seen);
        // Identity numbers are quoted with a leading tab, every row ends with a comma, and lines
        // end with CRLF.
        Assert.Equal(
            "姓名,身份证号,部门,电话,\r\n" +
            "张三,\"\t110101199001011234\",销售部,13800000001,\r\n" +
            "李四,\"\t11010119850202567X\",财务部,13800000002,\r\n" +
            "王五,\"\t310101199203034321\",技术部,13900000003,\r\n" +
            "赵六,\"\t440301198804045678\",人事部,13900000004,\r\n" +
            "钱七,\"\t320102199505056789\",销售部,13900000005,\r\n", csv);
    }

    [Fact]
    public void Export_QuotesValuesWithCommaQuoteOrLineBreak()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        Merge("memo.xlsx", "memo.xlsx");
        Answer(form.Button7.PerformClick, Pick(file, "Save"), Press("OK"));
        var csv = File.ReadAllText(file, Encoding.GetEncoding("GB2312"));
        File.Delete(file);
        // Fields holding a comma, quote or line break are quoted with inner quotes doubled, and a
        // bare line feed stays inside its field; memo.xlsx merged with itself gives one header,
        // then its two rows twice.
        var rows = "孙八,\"销售部,北京\",\"说\"\"好\"\"\",\r\n周九,技术部,\"第一行\n第二行\",\r\n";
        Assert.Equal("姓名,部门,备注,\r\n" + rows + rows, csv);
    }

    [Fact]
    public void Export_CancelledOrNotCsv_WritesNothingAndTellsNoSuccess()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Merge("jan.xlsx", "feb.xls");
        // Cancelling, or saving under a name that is not .csv, ends after the save dialog with no
        // message box.
        Assert.Equal(new[] { "文件保存到" }, Answer(form.Button7.PerformClick, Press("Cancel")));
        Assert.Equal(new[] { "文件保存到" }, Answer(form.Button7.PerformClick, Pick(file, "Save")));
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void Export_BeforeMerge_AsksToMergeFirst()
    {
        Assert.Equal(new[] { "先合并后导出！" }, Answer(form.Button7.PerformClick, Press("OK")));
    }

    [Fact]
    public void Export_OfTenFiles_WaitsForPaymentAndWritesNothing()
    {
        Merge(Enumerable.Repeat("feb.xls", 10).ToArray());
        // Ten copies of feb.xls merge into 30 rows, three from each.
        Assert.Equal(30, Column(0).Length);
        // No modal dialog opens on export here; the browser pane is shown instead.
        Assert.Empty(Answer(form.Button7.PerformClick));
        Assert.True(form.WebBrowser1.Visible);
    }
}
