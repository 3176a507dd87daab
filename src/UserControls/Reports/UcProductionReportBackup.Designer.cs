namespace Garretor.Dispenser.UI.UserControls.Reports
{
    partial class UcProductionReportBackup
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.tlpHeader = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.BtnChart = new System.Windows.Forms.Button();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.CbbWork = new System.Windows.Forms.ComboBox();
            this.DgvMain = new System.Windows.Forms.DataGridView();
            this.ColRowNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCurrentDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCurrentHour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResultOK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResultNG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColYield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUpStreamWait = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDownStreamWait = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdleTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRunningTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEfficency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFooter
            // 
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 605);
            this.panelFooter.Margin = new System.Windows.Forms.Padding(4);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(960, 35);
            this.panelFooter.TabIndex = 17;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtpEndDate.CustomFormat = "";
            this.dtpEndDate.Location = new System.Drawing.Point(71, 38);
            this.dtpEndDate.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(204, 26);
            this.dtpEndDate.TabIndex = 4;
            // 
            // tlpHeader
            // 
            this.tlpHeader.ColumnCount = 6;
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 213F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tlpHeader.Controls.Add(this.label1, 0, 1);
            this.tlpHeader.Controls.Add(this.label2, 0, 0);
            this.tlpHeader.Controls.Add(this.dtpStartDate, 1, 0);
            this.tlpHeader.Controls.Add(this.BtnSearch, 4, 1);
            this.tlpHeader.Controls.Add(this.BtnChart, 5, 1);
            this.tlpHeader.Controls.Add(this.dtpEndDate, 1, 1);
            this.tlpHeader.Controls.Add(this.dtpStartTime, 2, 0);
            this.tlpHeader.Controls.Add(this.dtpEndTime, 2, 1);
            this.tlpHeader.Controls.Add(this.CbbWork, 3, 0);
            this.tlpHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpHeader.Location = new System.Drawing.Point(0, 0);
            this.tlpHeader.Margin = new System.Windows.Forms.Padding(4);
            this.tlpHeader.Name = "tlpHeader";
            this.tlpHeader.RowCount = 2;
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHeader.Size = new System.Drawing.Size(960, 69);
            this.tlpHeader.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 38);
            this.label1.Margin = new System.Windows.Forms.Padding(4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "结束:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Margin = new System.Windows.Forms.Padding(4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 26);
            this.label2.TabIndex = 1;
            this.label2.Text = "开始:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStartDate.CustomFormat = "";
            this.dtpStartDate.Location = new System.Drawing.Point(71, 4);
            this.dtpStartDate.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(205, 26);
            this.dtpStartDate.TabIndex = 3;
            // 
            // BtnSearch
            // 
            this.BtnSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnSearch.Location = new System.Drawing.Point(550, 35);
            this.BtnSearch.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(80, 32);
            this.BtnSearch.TabIndex = 6;
            this.BtnSearch.Text = "查询";
            this.BtnSearch.UseVisualStyleBackColor = true;
            // 
            // BtnChart
            // 
            this.BtnChart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnChart.Location = new System.Drawing.Point(638, 35);
            this.BtnChart.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.BtnChart.Name = "BtnChart";
            this.BtnChart.Size = new System.Drawing.Size(80, 32);
            this.BtnChart.TabIndex = 7;
            this.BtnChart.Text = "图表";
            this.BtnChart.UseVisualStyleBackColor = true;
            this.BtnChart.Click += new System.EventHandler(this.BtnChart_Click);
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStartTime.Checked = false;
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(284, 4);
            this.dtpStartTime.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(125, 26);
            this.dtpStartTime.TabIndex = 7;
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndTime.CustomFormat = "HH:mm";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(284, 38);
            this.dtpEndTime.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(125, 26);
            this.dtpEndTime.TabIndex = 8;
            // 
            // CbbWork
            // 
            this.CbbWork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CbbWork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbbWork.FormattingEnabled = true;
            this.CbbWork.Location = new System.Drawing.Point(417, 5);
            this.CbbWork.Margin = new System.Windows.Forms.Padding(4);
            this.CbbWork.Name = "CbbWork";
            this.CbbWork.Size = new System.Drawing.Size(125, 24);
            this.CbbWork.TabIndex = 9;
            // 
            // DgvMain
            // 
            this.DgvMain.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvMain.ColumnHeadersHeight = 38;
            this.DgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRowNum,
            this.ColCurrentDate,
            this.ColCurrentHour,
            this.ColResultOK,
            this.ColResultNG,
            this.ColYield,
            this.ColUpStreamWait,
            this.ColDownStreamWait,
            this.ColIdleTime,
            this.ColRunningTime,
            this.ColEfficency});
            this.DgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvMain.Location = new System.Drawing.Point(0, 69);
            this.DgvMain.Margin = new System.Windows.Forms.Padding(4);
            this.DgvMain.Name = "DgvMain";
            this.DgvMain.RowHeadersVisible = false;
            this.DgvMain.RowTemplate.Height = 26;
            this.DgvMain.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvMain.Size = new System.Drawing.Size(960, 536);
            this.DgvMain.TabIndex = 15;
            // 
            // ColRowNum
            // 
            this.ColRowNum.DataPropertyName = "RowNum";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColRowNum.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColRowNum.HeaderText = "序号";
            this.ColRowNum.Name = "ColRowNum";
            this.ColRowNum.ReadOnly = true;
            this.ColRowNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColRowNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColRowNum.Width = 50;
            // 
            // ColCurrentDate
            // 
            this.ColCurrentDate.DataPropertyName = "CurrentDate";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColCurrentDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColCurrentDate.HeaderText = "日期";
            this.ColCurrentDate.Name = "ColCurrentDate";
            this.ColCurrentDate.ReadOnly = true;
            this.ColCurrentDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColCurrentDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCurrentHour
            // 
            this.ColCurrentHour.DataPropertyName = "CurrentTime";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColCurrentHour.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCurrentHour.HeaderText = "时间段(h)";
            this.ColCurrentHour.Name = "ColCurrentHour";
            this.ColCurrentHour.ReadOnly = true;
            this.ColCurrentHour.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColCurrentHour.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColResultOK
            // 
            this.ColResultOK.DataPropertyName = "ResultOK";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColResultOK.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColResultOK.HeaderText = "产量(OK)";
            this.ColResultOK.Name = "ColResultOK";
            this.ColResultOK.ReadOnly = true;
            this.ColResultOK.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColResultOK.Width = 80;
            // 
            // ColResultNG
            // 
            this.ColResultNG.DataPropertyName = "ResultNG";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColResultNG.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColResultNG.HeaderText = "产量(NG)";
            this.ColResultNG.Name = "ColResultNG";
            this.ColResultNG.ReadOnly = true;
            this.ColResultNG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColResultNG.Width = 80;
            // 
            // ColYield
            // 
            this.ColYield.DataPropertyName = "Yield";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0";
            this.ColYield.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColYield.HeaderText = "良率(%)";
            this.ColYield.Name = "ColYield";
            this.ColYield.ReadOnly = true;
            this.ColYield.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColYield.Width = 80;
            // 
            // ColUpStreamWait
            // 
            this.ColUpStreamWait.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColUpStreamWait.DataPropertyName = "UpStreamWait";
            dataGridViewCellStyle8.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle8.NullValue = "00:00:00:000";
            this.ColUpStreamWait.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColUpStreamWait.HeaderText = "上游待机";
            this.ColUpStreamWait.Name = "ColUpStreamWait";
            this.ColUpStreamWait.ReadOnly = true;
            this.ColUpStreamWait.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDownStreamWait
            // 
            this.ColDownStreamWait.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDownStreamWait.DataPropertyName = "DownStreamWait";
            dataGridViewCellStyle9.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle9.NullValue = "00:00:00:000";
            this.ColDownStreamWait.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColDownStreamWait.HeaderText = "下游待机";
            this.ColDownStreamWait.Name = "ColDownStreamWait";
            this.ColDownStreamWait.ReadOnly = true;
            this.ColDownStreamWait.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColIdleTime
            // 
            this.ColIdleTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColIdleTime.DataPropertyName = "IdleTime";
            dataGridViewCellStyle10.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle10.NullValue = "00:00:00:000";
            this.ColIdleTime.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColIdleTime.HeaderText = "本机待机";
            this.ColIdleTime.Name = "ColIdleTime";
            this.ColIdleTime.ReadOnly = true;
            this.ColIdleTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColRunningTime
            // 
            this.ColRunningTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRunningTime.DataPropertyName = "RunningTime";
            dataGridViewCellStyle11.Format = "hh\\:mm\\:ss\\:fff";
            dataGridViewCellStyle11.NullValue = "00:00:00:000";
            this.ColRunningTime.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColRunningTime.HeaderText = "运行时间";
            this.ColRunningTime.Name = "ColRunningTime";
            this.ColRunningTime.ReadOnly = true;
            this.ColRunningTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColEfficency
            // 
            this.ColEfficency.DataPropertyName = "Efficency";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N2";
            dataGridViewCellStyle12.NullValue = "0";
            this.ColEfficency.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColEfficency.HeaderText = "稼动率(%)";
            this.ColEfficency.Name = "ColEfficency";
            this.ColEfficency.ReadOnly = true;
            this.ColEfficency.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColEfficency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColEfficency.Width = 90;
            // 
            // UcProductionReportBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DgvMain);
            this.Controls.Add(this.tlpHeader);
            this.Controls.Add(this.panelFooter);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UcProductionReport";
            this.Size = new System.Drawing.Size(960, 640);
            this.tlpHeader.ResumeLayout(false);
            this.tlpHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.TableLayoutPanel tlpHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Button BtnSearch;
        private System.Windows.Forms.Button BtnChart;
        private System.Windows.Forms.DataGridView DgvMain;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.ComboBox CbbWork;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRowNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCurrentDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCurrentHour;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResultOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResultNG;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColYield;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUpStreamWait;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDownStreamWait;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdleTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRunningTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEfficency;
    }
}
