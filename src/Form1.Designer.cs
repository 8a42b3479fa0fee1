using System.Diagnostics;
using System;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using Microsoft.VisualBasic.CompilerServices;
namespace WindowsApplication1
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class Form1 : Form
    {

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        [AccessedThroughProperty("SplitContainer1")]
        private SplitContainer _SplitContainer1;
        [AccessedThroughProperty("GroupBox2")]
        private GroupBox _GroupBox2;
        [AccessedThroughProperty("ListBox1")]
        private ListBox _ListBox1;
        [AccessedThroughProperty("GroupBox1")]
        private GroupBox _GroupBox1;
        [AccessedThroughProperty("Button1")]
        private Button _Button1;
        [AccessedThroughProperty("OpenFileDialog1")]
        private OpenFileDialog _OpenFileDialog1;
        [AccessedThroughProperty("Button9")]
        private Button _Button9;
        [AccessedThroughProperty("Button8")]
        private Button _Button8;
        [AccessedThroughProperty("Button7")]
        private Button _Button7;
        [AccessedThroughProperty("Button6")]
        private Button _Button6;
        [AccessedThroughProperty("Button5")]
        private Button _Button5;
        [AccessedThroughProperty("Button4")]
        private Button _Button4;
        [AccessedThroughProperty("Button3")]
        private Button _Button3;
        [AccessedThroughProperty("Button2")]
        private Button _Button2;
        [AccessedThroughProperty("DataGridView1")]
        private DataGridView _DataGridView1;
        [AccessedThroughProperty("StatusStrip1")]
        private StatusStrip _StatusStrip1;
        [AccessedThroughProperty("StatusStrip2")]
        private StatusStrip _StatusStrip2;
        [AccessedThroughProperty("ToolStripStatusLabel2")]
        private ToolStripStatusLabel _ToolStripStatusLabel2;
        [AccessedThroughProperty("ToolStripProgressBar1")]
        private ToolStripProgressBar _ToolStripProgressBar1;
        [AccessedThroughProperty("ToolStripStatusLabel1")]
        private ToolStripStatusLabel _ToolStripStatusLabel1;
        [AccessedThroughProperty("WebBrowser1")]
        private WebBrowser _WebBrowser1;
        [AccessedThroughProperty("ToolStripStatusLabel3")]
        private ToolStripStatusLabel _ToolStripStatusLabel3;
        [AccessedThroughProperty("ToolStripStatusLabel4")]
        private ToolStripStatusLabel _ToolStripStatusLabel4;
        [AccessedThroughProperty("SaveFileDialog1")]
        private SaveFileDialog _SaveFileDialog1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SplitContainer1 = new System.Windows.Forms.SplitContainer();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.Button9 = new System.Windows.Forms.Button();
            this.Button8 = new System.Windows.Forms.Button();
            this.Button7 = new System.Windows.Forms.Button();
            this.Button6 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button1 = new System.Windows.Forms.Button();
            this.WebBrowser1 = new System.Windows.Forms.WebBrowser();
            this.StatusStrip2 = new System.Windows.Forms.StatusStrip();
            this.ToolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.ToolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer1).BeginInit();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            this.StatusStrip1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.StatusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.DataGridView1).BeginInit();
            this.SuspendLayout();
            //
            //SplitContainer1
            //
            this.SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer1.Name = "SplitContainer1";
            //
            //SplitContainer1.Panel1
            //
            this.SplitContainer1.Panel1.Controls.Add(this.StatusStrip1);
            this.SplitContainer1.Panel1.Controls.Add(this.GroupBox2);
            this.SplitContainer1.Panel1.Controls.Add(this.GroupBox1);
            //
            //SplitContainer1.Panel2
            //
            this.SplitContainer1.Panel2.Controls.Add(this.WebBrowser1);
            this.SplitContainer1.Panel2.Controls.Add(this.StatusStrip2);
            this.SplitContainer1.Panel2.Controls.Add(this.DataGridView1);
            this.SplitContainer1.Size = new System.Drawing.Size(1215, 675);
            this.SplitContainer1.SplitterDistance = 276;
            this.SplitContainer1.TabIndex = 0;
            //
            //StatusStrip1
            //
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripStatusLabel2 });
            this.StatusStrip1.Location = new System.Drawing.Point(0, 653);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new System.Drawing.Size(276, 22);
            this.StatusStrip1.TabIndex = 2;
            this.StatusStrip1.Text = "StatusStrip1";
            //
            //ToolStripStatusLabel2
            //
            this.ToolStripStatusLabel2.Name = "ToolStripStatusLabel2";
            this.ToolStripStatusLabel2.Size = new System.Drawing.Size(15, 17);
            this.ToolStripStatusLabel2.Text = "0";
            this.ToolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            //GroupBox2
            //
            this.GroupBox2.Controls.Add(this.ListBox1);
            this.GroupBox2.Location = new System.Drawing.Point(17, 227);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(250, 423);
            this.GroupBox2.TabIndex = 1;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "待合并文件列表";
            //
            //ListBox1
            //
            this.ListBox1.FormattingEnabled = true;
            this.ListBox1.ItemHeight = 12;
            this.ListBox1.Location = new System.Drawing.Point(6, 17);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new System.Drawing.Size(238, 400);
            this.ListBox1.TabIndex = 0;
            //
            //GroupBox1
            //
            this.GroupBox1.Controls.Add(this.Button9);
            this.GroupBox1.Controls.Add(this.Button8);
            this.GroupBox1.Controls.Add(this.Button7);
            this.GroupBox1.Controls.Add(this.Button6);
            this.GroupBox1.Controls.Add(this.Button5);
            this.GroupBox1.Controls.Add(this.Button4);
            this.GroupBox1.Controls.Add(this.Button3);
            this.GroupBox1.Controls.Add(this.Button2);
            this.GroupBox1.Controls.Add(this.Button1);
            this.GroupBox1.Location = new System.Drawing.Point(17, 18);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(250, 191);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            //
            //Button9
            //
            this.Button9.Location = new System.Drawing.Point(130, 159);
            this.Button9.Name = "Button9";
            this.Button9.Size = new System.Drawing.Size(109, 26);
            this.Button9.TabIndex = 8;
            this.Button9.Text = "退出";
            this.Button9.UseVisualStyleBackColor = true;
            //
            //Button8
            //
            this.Button8.Location = new System.Drawing.Point(15, 159);
            this.Button8.Name = "Button8";
            this.Button8.Size = new System.Drawing.Size(109, 26);
            this.Button8.TabIndex = 7;
            this.Button8.Text = "帮助";
            this.Button8.UseVisualStyleBackColor = true;
            //
            //Button7
            //
            this.Button7.Location = new System.Drawing.Point(130, 109);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(109, 26);
            this.Button7.TabIndex = 6;
            this.Button7.Text = "导出文件";
            this.Button7.UseVisualStyleBackColor = true;
            //
            //Button6
            //
            this.Button6.Enabled = false;
            this.Button6.Location = new System.Drawing.Point(15, 109);
            this.Button6.Name = "Button6";
            this.Button6.Size = new System.Drawing.Size(109, 26);
            this.Button6.TabIndex = 5;
            this.Button6.Text = "智能合并";
            this.Button6.UseVisualStyleBackColor = true;
            //
            //Button5
            //
            this.Button5.Enabled = false;
            this.Button5.Location = new System.Drawing.Point(130, 64);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(109, 26);
            this.Button5.TabIndex = 4;
            this.Button5.Text = "覆盖合并";
            this.Button5.UseVisualStyleBackColor = true;
            //
            //Button4
            //
            this.Button4.Location = new System.Drawing.Point(15, 64);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(109, 26);
            this.Button4.TabIndex = 3;
            this.Button4.Text = "简单合并";
            this.Button4.UseVisualStyleBackColor = true;
            //
            //Button3
            //
            this.Button3.Location = new System.Drawing.Point(130, 19);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(109, 26);
            this.Button3.TabIndex = 2;
            this.Button3.Text = "清空";
            this.Button3.UseVisualStyleBackColor = true;
            //
            //Button2
            //
            this.Button2.Location = new System.Drawing.Point(198, 9);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(52, 26);
            this.Button2.TabIndex = 1;
            this.Button2.Text = "删除";
            this.Button2.UseVisualStyleBackColor = true;
            this.Button2.Visible = false;
            //
            //Button1
            //
            this.Button1.Location = new System.Drawing.Point(15, 19);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(109, 26);
            this.Button1.TabIndex = 0;
            this.Button1.Text = "添加文件";
            this.Button1.UseVisualStyleBackColor = true;
            //
            //WebBrowser1
            //
            this.WebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser1.Name = "WebBrowser1";
            this.WebBrowser1.Size = new System.Drawing.Size(935, 653);
            this.WebBrowser1.TabIndex = 2;
            this.WebBrowser1.Visible = false;
            //
            //StatusStrip2
            //
            this.StatusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripProgressBar1, this.ToolStripStatusLabel1, this.ToolStripStatusLabel3, this.ToolStripStatusLabel4 });
            this.StatusStrip2.Location = new System.Drawing.Point(0, 653);
            this.StatusStrip2.Name = "StatusStrip2";
            this.StatusStrip2.Size = new System.Drawing.Size(935, 22);
            this.StatusStrip2.TabIndex = 1;
            this.StatusStrip2.Text = "StatusStrip2";
            //
            //ToolStripProgressBar1
            //
            this.ToolStripProgressBar1.Name = "ToolStripProgressBar1";
            this.ToolStripProgressBar1.Size = new System.Drawing.Size(300, 16);
            //
            //ToolStripStatusLabel1
            //
            this.ToolStripStatusLabel1.Name = "ToolStripStatusLabel1";
            this.ToolStripStatusLabel1.Size = new System.Drawing.Size(15, 17);
            this.ToolStripStatusLabel1.Text = "0";
            //
            //ToolStripStatusLabel3
            //
            this.ToolStripStatusLabel3.Name = "ToolStripStatusLabel3";
            this.ToolStripStatusLabel3.Size = new System.Drawing.Size(535, 17);
            this.ToolStripStatusLabel3.Spring = true;
            this.ToolStripStatusLabel3.Text = "联系微信：00000000    [微信公众号托管运营，微信企业号二次开发，商户微信支付接入服务]";
            //
            //ToolStripStatusLabel4
            //
            this.ToolStripStatusLabel4.Name = "ToolStripStatusLabel4";
            this.ToolStripStatusLabel4.Size = new System.Drawing.Size(68, 17);
            this.ToolStripStatusLabel4.Text = "企讯达出品";
            //
            //DataGridView1
            //
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView1.Location = new System.Drawing.Point(0, 0);
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.RowTemplate.Height = 23;
            this.DataGridView1.Size = new System.Drawing.Size(935, 675);
            this.DataGridView1.TabIndex = 0;
            //
            //OpenFileDialog1
            //
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            //
            //Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1215, 675);
            this.Controls.Add(this.SplitContainer1);
            this.Name = "Form1";
            this.Text = "企讯达电子表格合并助手";
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel1.PerformLayout();
            this.SplitContainer1.Panel2.ResumeLayout(false);
            this.SplitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer1).EndInit();
            this.SplitContainer1.ResumeLayout(false);
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.StatusStrip2.ResumeLayout(false);
            this.StatusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.DataGridView1).EndInit();
            this.ResumeLayout(false);
        }

        internal virtual SplitContainer SplitContainer1 {
            [DebuggerNonUserCode]
            get {
                return _SplitContainer1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                PaintEventHandler value1 = this.SplitContainer1_Panel1_Paint;
                if (_SplitContainer1 != null) { _SplitContainer1.Panel1.Paint -= value1; }
                _SplitContainer1 = value;
                if (_SplitContainer1 != null) { _SplitContainer1.Panel1.Paint += value1; }
            }
        }

        internal virtual GroupBox GroupBox2 {
            [DebuggerNonUserCode]
            get {
                return _GroupBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _GroupBox2 = value;
            }
        }

        internal virtual ListBox ListBox1 {
            [DebuggerNonUserCode]
            get {
                return _ListBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ListBox1 = value;
            }
        }

        internal virtual GroupBox GroupBox1 {
            [DebuggerNonUserCode]
            get {
                return _GroupBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _GroupBox1 = value;
            }
        }

        internal virtual Button Button1 {
            [DebuggerNonUserCode]
            get {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler value1 = this.Button1_Click;
                if (_Button1 != null) { _Button1.Click -= value1; }
                _Button1 = value;
                if (_Button1 != null) { _Button1.Click += value1; }
            }
        }

        internal virtual OpenFileDialog OpenFileDialog1 {
            [DebuggerNonUserCode]
            get {
                return _OpenFileDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _OpenFileDialog1 = value;
            }
        }

        internal virtual Button Button9 {
            [DebuggerNonUserCode]
            get {
                return _Button9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler value1 = this.Button9_Click;
                if (_Button9 != null) { _Button9.Click -= value1; }
                _Button9 = value;
                if (_Button9 != null) { _Button9.Click += value1; }
            }
        }

        internal virtual Button Button8 {
            [DebuggerNonUserCode]
            get {
                return _Button8;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler value1 = this.Button8_Click;
                if (_Button8 != null) { _Button8.Click -= value1; }
                _Button8 = value;
                if (_Button8 != null) { _Button8.Click += value1; }
            }
        }

        internal virtual Button Button7 {
            [DebuggerNonUserCode]
            get {
                return _Button7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler value1 = this.Button7_Click;
                if (_Button7 != null) { _Button7.Click -= value1; }
                _Button7 = value;
                if (_Button7 != null) { _Button7.Click += value1; }
            }
        }

        internal virtual Button Button6 {
            [DebuggerNonUserCode]
            get {
                return _Button6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Button6 = value;
            }
        }

        internal virtual Button Button5 {
            [DebuggerNonUserCode]
            get {
                return _Button5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Button5 = value;
            }
        }

        internal virtual Button Button4 {
            [DebuggerNonUserCode]
            get {
                return _Button4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler value1 = this.Button4_Click;
                if (_Button4 != null) { _Button4.Click -= value1; }
                _Button4 = value;
                if (_Button4 != null) { _Button4.Click += value1; }
            }
        }

        internal virtual Button Button3 {
            [DebuggerNonUserCode]
            get {
                return _Button3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler value1 = this.Button3_Click;
                if (_Button3 != null) { _Button3.Click -= value1; }
                _Button3 = value;
                if (_Button3 != null) { _Button3.Click += value1; }
            }
        }

        internal virtual Button Button2 {
            [DebuggerNonUserCode]
            get {
                return _Button2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler value1 = this.Button2_Click;
                if (_Button2 != null) { _Button2.Click -= value1; }
                _Button2 = value;
                if (_Button2 != null) { _Button2.Click += value1; }
            }
        }

        internal virtual DataGridView DataGridView1 {
            [DebuggerNonUserCode]
            get {
                return _DataGridView1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _DataGridView1 = value;
            }
        }

        internal virtual StatusStrip StatusStrip1 {
            [DebuggerNonUserCode]
            get {
                return _StatusStrip1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _StatusStrip1 = value;
            }
        }

        internal virtual StatusStrip StatusStrip2 {
            [DebuggerNonUserCode]
            get {
                return _StatusStrip2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _StatusStrip2 = value;
            }
        }

        internal virtual ToolStripStatusLabel ToolStripStatusLabel2 {
            [DebuggerNonUserCode]
            get {
                return _ToolStripStatusLabel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ToolStripStatusLabel2 = value;
            }
        }

        internal virtual ToolStripProgressBar ToolStripProgressBar1 {
            [DebuggerNonUserCode]
            get {
                return _ToolStripProgressBar1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ToolStripProgressBar1 = value;
            }
        }

        internal virtual ToolStripStatusLabel ToolStripStatusLabel1 {
            [DebuggerNonUserCode]
            get {
                return _ToolStripStatusLabel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ToolStripStatusLabel1 = value;
            }
        }

        internal virtual WebBrowser WebBrowser1 {
            [DebuggerNonUserCode]
            get {
                return _WebBrowser1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                WebBrowserDocumentCompletedEventHandler value1 = this.WebBrowser1_DocumentCompleted;
                if (_WebBrowser1 != null) { _WebBrowser1.DocumentCompleted -= value1; }
                _WebBrowser1 = value;
                if (_WebBrowser1 != null) { _WebBrowser1.DocumentCompleted += value1; }
            }
        }

        internal virtual ToolStripStatusLabel ToolStripStatusLabel3 {
            [DebuggerNonUserCode]
            get {
                return _ToolStripStatusLabel3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ToolStripStatusLabel3 = value;
            }
        }

        internal virtual ToolStripStatusLabel ToolStripStatusLabel4 {
            [DebuggerNonUserCode]
            get {
                return _ToolStripStatusLabel4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ToolStripStatusLabel4 = value;
            }
        }

        internal virtual SaveFileDialog SaveFileDialog1 {
            [DebuggerNonUserCode]
            get {
                return _SaveFileDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _SaveFileDialog1 = value;
            }
        }

        private string[] myfile;
        private int filecount;

        [DebuggerNonUserCode]
        private static void __ENCAddToList(object value)
        {
            List<WeakReference> list = __ENCList;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(list, ref lockTaken);
                if (__ENCList.Count == __ENCList.Capacity)
                {
                    int itemIndex = 0;
                    int loopTo = __ENCList.Count - 1;
                    for (int i = 0; i <= loopTo; i++)
                    {
                        WeakReference _ref = __ENCList[i];
                        if (_ref.IsAlive)
                        {
                            if (i != itemIndex)
                                __ENCList[itemIndex] = __ENCList[i];
                            itemIndex += 1;
                        }
                    }

                    __ENCList.RemoveRange(itemIndex, __ENCList.Count - itemIndex);
                    __ENCList.Capacity = __ENCList.Count;
                }
                __ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(list);
            }
        }

        private static List<WeakReference> __ENCList = new List<WeakReference>();
    }
}
