/*
 * Shows the report data set in tabs, one grid per table, with only the header table editable. On
 * request it copies that table's first row into the task's message texts.
 */
using System;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// All-data report: ReportMake fills DataSet1, and each of its tables is shown in a grid of
    /// its own tab. The header grid can be edited; the header-change button keeps the edited
    /// address, telephone, header and name for the next reports (TaskMgr.Msg_txt).
    /// </summary>
    public class formReportViewer : Form
    {
        private TaskMgr _task;

        public DataSet1 DataSet1;
        private TabControl tabReport;
        private Panel pnlTop;
        private Button btnHeaderChange;

        public formReportViewer(TaskMgr task)
        {
            _task = task;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.DataSet1 = new DRANEVO.DataSet1();
            this.tabReport = new System.Windows.Forms.TabControl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnHeaderChange = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            //
            // tabReport: one page with one read-only grid per table; the header grid is editable
            //
            this.tabReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabReport.Name = "tabReport";
            string[] captions = new string[] { "Settings", "Header", "Steps", "PID blocks", "Patterns" };
            foreach (System.Data.DataTable table in this.DataSet1.Tables)
            {
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(captions[this.DataSet1.Tables.IndexOf(table)]);
                System.Windows.Forms.DataGridView grid = new System.Windows.Forms.DataGridView();
                grid.Dock = System.Windows.Forms.DockStyle.Fill;
                grid.Name = "grid" + table.TableName;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.ReadOnly = table != this.DataSet1.DataTable2;
                grid.RowHeadersVisible = false;
                grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
                grid.DataSource = table;
                page.Controls.Add(grid);
                this.tabReport.TabPages.Add(page);
            }
            //
            // pnlTop
            //
            this.pnlTop.Controls.Add(this.btnHeaderChange);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 36;
            this.pnlTop.Name = "pnlTop";
            //
            // btnHeaderChange
            //
            this.btnHeaderChange.AutoSize = true;
            this.btnHeaderChange.Location = new System.Drawing.Point(6, 5);
            this.btnHeaderChange.Name = "btnHeaderChange";
            this.btnHeaderChange.Size = new System.Drawing.Size(140, 26);
            this.btnHeaderChange.Text = Resources.formReportViewer_btnHeaderChange;
            this.btnHeaderChange.Click += new System.EventHandler(this.btnHeaderChange_Click);
            //
            // formReportViewer
            //
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tabReport);
            this.Controls.Add(this.pnlTop);
            this.Name = "formReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>ヘッダー変更: the edited header row is kept for the next reports.</summary>
        private void btnHeaderChange_Click(object sender, EventArgs e)
        {
            // Validate takes the grid's current cell edit into the table before the row is read.
            // With no header row, nothing is kept.
            this.Validate();
            if (DataSet1.DataTable2.Rows.Count == 0) return;
            DataSet1.DataTable2Row row = (DataSet1.DataTable2Row)DataSet1.DataTable2.Rows[0];
            _task.Msg_txt[0] = row.Address;
            _task.Msg_txt[1] = row.Tel;
            _task.Msg_txt[2] = row.Header;
            _task.Msg_txt[3] = row.SoName;
        }
    }
}
