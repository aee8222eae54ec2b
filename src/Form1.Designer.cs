namespace 数据分析处理软件
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtp_startTime = new System.Windows.Forms.DateTimePicker();
            this.dtp_endTime = new System.Windows.Forms.DateTimePicker();
            this.tb_tableName = new System.Windows.Forms.TextBox();
            this.btn_query = new System.Windows.Forms.Button();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.dgv_range = new System.Windows.Forms.DataGridView();
            this.col_range_measurement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_range_min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_range_max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_range_show = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lb_measure = new System.Windows.Forms.Label();
            this.btn_measure_transfer = new System.Windows.Forms.Button();
            this.lb_measure_value_4 = new System.Windows.Forms.Label();
            this.t_measure_value_4 = new System.Windows.Forms.TextBox();
            this.t_measure_unit_4 = new System.Windows.Forms.TextBox();
            this.lb_measure_value_5 = new System.Windows.Forms.Label();
            this.t_measure_value_5 = new System.Windows.Forms.TextBox();
            this.lb_setting = new System.Windows.Forms.Label();
            this.btn_setting_transfer = new System.Windows.Forms.Button();
            this.lb_paramSetting_value_1 = new System.Windows.Forms.Label();
            this.tb_paramSetting_value_1 = new System.Windows.Forms.TextBox();
            this.tb_paramSetting_unit_1 = new System.Windows.Forms.TextBox();
            this.lb_paramSetting_value_2 = new System.Windows.Forms.Label();
            this.tb_paramSetting_value_2 = new System.Windows.Forms.TextBox();
            this.tb_paramSetting_unit_2 = new System.Windows.Forms.TextBox();
            this.lb_paramSetting_value_5 = new System.Windows.Forms.Label();
            this.tb_paramSetting_value_5 = new System.Windows.Forms.TextBox();
            this.tb_paramSetting_unit_5 = new System.Windows.Forms.TextBox();
            this.lb_paramSetting_value_8 = new System.Windows.Forms.Label();
            this.tb_paramSetting_value_8 = new System.Windows.Forms.TextBox();
            this.tb_paramSetting_unit_8 = new System.Windows.Forms.TextBox();
            this.dgv_info = new System.Windows.Forms.DataGridView();
            this.col_info_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_info_item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_info_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_export = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_range)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_info)).BeginInit();
            this.SuspendLayout();
            // 
            // dtp_startTime
            // 
            this.dtp_startTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtp_startTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_startTime.Location = new System.Drawing.Point(12, 12);
            this.dtp_startTime.Name = "dtp_startTime";
            this.dtp_startTime.Size = new System.Drawing.Size(170, 21);
            this.dtp_startTime.TabIndex = 0;
            // 
            // dtp_endTime
            // 
            this.dtp_endTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtp_endTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_endTime.Location = new System.Drawing.Point(190, 12);
            this.dtp_endTime.Name = "dtp_endTime";
            this.dtp_endTime.Size = new System.Drawing.Size(170, 21);
            this.dtp_endTime.TabIndex = 1;
            // 
            // tb_tableName
            // 
            this.tb_tableName.Location = new System.Drawing.Point(368, 12);
            this.tb_tableName.Name = "tb_tableName";
            this.tb_tableName.Size = new System.Drawing.Size(130, 21);
            this.tb_tableName.TabIndex = 2;
            this.tb_tableName.Text = "FlowRecord";
            // 
            // btn_query
            // 
            this.btn_query.Location = new System.Drawing.Point(506, 10);
            this.btn_query.Name = "btn_query";
            this.btn_query.Size = new System.Drawing.Size(80, 25);
            this.btn_query.TabIndex = 3;
            this.btn_query.Text = "Query";
            this.btn_query.UseVisualStyleBackColor = true;
            this.btn_query.Click += new System.EventHandler(this.btn_query_Click);
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Location = new System.Drawing.Point(12, 44);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(760, 420);
            this.zedGraphControl1.TabIndex = 4;
            this.zedGraphControl1.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zedGraphControl1_ContextMenuBuilder);
            // 
            // dgv_range
            // 
            this.dgv_range.AllowUserToAddRows = false;
            this.dgv_range.AllowUserToDeleteRows = false;
            this.dgv_range.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_range.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_range_measurement,
            this.col_range_min,
            this.col_range_max,
            this.col_range_show});
            this.dgv_range.Location = new System.Drawing.Point(784, 44);
            this.dgv_range.Name = "dgv_range";
            this.dgv_range.RowHeadersVisible = false;
            this.dgv_range.Size = new System.Drawing.Size(380, 262);
            this.dgv_range.TabIndex = 5;
            this.dgv_range.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellClick);
            // 
            // col_range_measurement
            // 
            this.col_range_measurement.HeaderText = "Measurement";
            this.col_range_measurement.Name = "col_range_measurement";
            this.col_range_measurement.ReadOnly = true;
            this.col_range_measurement.Width = 130;
            // 
            // col_range_min
            // 
            this.col_range_min.HeaderText = "Min";
            this.col_range_min.Name = "col_range_min";
            this.col_range_min.Width = 95;
            // 
            // col_range_max
            // 
            this.col_range_max.HeaderText = "Max";
            this.col_range_max.Name = "col_range_max";
            this.col_range_max.Width = 95;
            // 
            // col_range_show
            // 
            this.col_range_show.HeaderText = "Show";
            this.col_range_show.Name = "col_range_show";
            this.col_range_show.Width = 45;
            // 
            // lb_measure
            // 
            this.lb_measure.AutoSize = true;
            this.lb_measure.Location = new System.Drawing.Point(784, 322);
            this.lb_measure.Name = "lb_measure";
            this.lb_measure.TabIndex = 6;
            this.lb_measure.Text = "Metric";
            // 
            // btn_measure_transfer
            // 
            this.btn_measure_transfer.Location = new System.Drawing.Point(1126, 316);
            this.btn_measure_transfer.Name = "btn_measure_transfer";
            this.btn_measure_transfer.Size = new System.Drawing.Size(38, 25);
            this.btn_measure_transfer.TabIndex = 7;
            this.btn_measure_transfer.Text = "▲";
            this.btn_measure_transfer.UseVisualStyleBackColor = true;
            this.btn_measure_transfer.Click += new System.EventHandler(this.btn_measure_transfer_Click);
            // 
            // lb_measure_value_4
            // 
            this.lb_measure_value_4.AutoSize = true;
            this.lb_measure_value_4.Location = new System.Drawing.Point(784, 352);
            this.lb_measure_value_4.Name = "lb_measure_value_4";
            this.lb_measure_value_4.TabIndex = 8;
            this.lb_measure_value_4.Text = "Flow velocity";
            // 
            // t_measure_value_4
            // 
            this.t_measure_value_4.Location = new System.Drawing.Point(944, 348);
            this.t_measure_value_4.Name = "t_measure_value_4";
            this.t_measure_value_4.Size = new System.Drawing.Size(150, 21);
            this.t_measure_value_4.TabIndex = 9;
            this.t_measure_value_4.Leave += new System.EventHandler(this.t_measure_value_4_Leave);
            // 
            // t_measure_unit_4
            // 
            this.t_measure_unit_4.Location = new System.Drawing.Point(1100, 348);
            this.t_measure_unit_4.Name = "t_measure_unit_4";
            this.t_measure_unit_4.ReadOnly = true;
            this.t_measure_unit_4.Size = new System.Drawing.Size(64, 21);
            this.t_measure_unit_4.TabIndex = 10;
            this.t_measure_unit_4.Text = "m/s";
            // 
            // lb_measure_value_5
            // 
            this.lb_measure_value_5.AutoSize = true;
            this.lb_measure_value_5.Location = new System.Drawing.Point(784, 380);
            this.lb_measure_value_5.Name = "lb_measure_value_5";
            this.lb_measure_value_5.TabIndex = 11;
            this.lb_measure_value_5.Text = "Accuracy";
            // 
            // t_measure_value_5
            // 
            this.t_measure_value_5.Location = new System.Drawing.Point(944, 376);
            this.t_measure_value_5.Name = "t_measure_value_5";
            this.t_measure_value_5.Size = new System.Drawing.Size(150, 21);
            this.t_measure_value_5.TabIndex = 12;
            this.t_measure_value_5.Leave += new System.EventHandler(this.t_measure_value_5_Leave);
            // 
            // lb_setting
            // 
            this.lb_setting.AutoSize = true;
            this.lb_setting.Location = new System.Drawing.Point(784, 420);
            this.lb_setting.Name = "lb_setting";
            this.lb_setting.TabIndex = 13;
            this.lb_setting.Text = "Metric";
            // 
            // btn_setting_transfer
            // 
            this.btn_setting_transfer.Location = new System.Drawing.Point(1126, 414);
            this.btn_setting_transfer.Name = "btn_setting_transfer";
            this.btn_setting_transfer.Size = new System.Drawing.Size(38, 25);
            this.btn_setting_transfer.TabIndex = 14;
            this.btn_setting_transfer.Text = "▲";
            this.btn_setting_transfer.UseVisualStyleBackColor = true;
            this.btn_setting_transfer.Click += new System.EventHandler(this.btn_setting_transfer_Click);
            // 
            // lb_paramSetting_value_1
            // 
            this.lb_paramSetting_value_1.AutoSize = true;
            this.lb_paramSetting_value_1.Location = new System.Drawing.Point(784, 450);
            this.lb_paramSetting_value_1.Name = "lb_paramSetting_value_1";
            this.lb_paramSetting_value_1.TabIndex = 15;
            this.lb_paramSetting_value_1.Text = "Outer diameter";
            // 
            // tb_paramSetting_value_1
            // 
            this.tb_paramSetting_value_1.Location = new System.Drawing.Point(944, 446);
            this.tb_paramSetting_value_1.Name = "tb_paramSetting_value_1";
            this.tb_paramSetting_value_1.Size = new System.Drawing.Size(150, 21);
            this.tb_paramSetting_value_1.TabIndex = 16;
            this.tb_paramSetting_value_1.Leave += new System.EventHandler(this.tb_paramSetting_value_1_Leave);
            // 
            // tb_paramSetting_unit_1
            // 
            this.tb_paramSetting_unit_1.Location = new System.Drawing.Point(1100, 446);
            this.tb_paramSetting_unit_1.Name = "tb_paramSetting_unit_1";
            this.tb_paramSetting_unit_1.ReadOnly = true;
            this.tb_paramSetting_unit_1.Size = new System.Drawing.Size(64, 21);
            this.tb_paramSetting_unit_1.TabIndex = 17;
            this.tb_paramSetting_unit_1.Text = "mm";
            // 
            // lb_paramSetting_value_2
            // 
            this.lb_paramSetting_value_2.AutoSize = true;
            this.lb_paramSetting_value_2.Location = new System.Drawing.Point(784, 478);
            this.lb_paramSetting_value_2.Name = "lb_paramSetting_value_2";
            this.lb_paramSetting_value_2.TabIndex = 18;
            this.lb_paramSetting_value_2.Text = "Wall thickness";
            // 
            // tb_paramSetting_value_2
            // 
            this.tb_paramSetting_value_2.Location = new System.Drawing.Point(944, 474);
            this.tb_paramSetting_value_2.Name = "tb_paramSetting_value_2";
            this.tb_paramSetting_value_2.Size = new System.Drawing.Size(150, 21);
            this.tb_paramSetting_value_2.TabIndex = 19;
            this.tb_paramSetting_value_2.Leave += new System.EventHandler(this.tb_paramSetting_value_2_Leave);
            // 
            // tb_paramSetting_unit_2
            // 
            this.tb_paramSetting_unit_2.Location = new System.Drawing.Point(1100, 474);
            this.tb_paramSetting_unit_2.Name = "tb_paramSetting_unit_2";
            this.tb_paramSetting_unit_2.ReadOnly = true;
            this.tb_paramSetting_unit_2.Size = new System.Drawing.Size(64, 21);
            this.tb_paramSetting_unit_2.TabIndex = 20;
            this.tb_paramSetting_unit_2.Text = "mm";
            // 
            // lb_paramSetting_value_5
            // 
            this.lb_paramSetting_value_5.AutoSize = true;
            this.lb_paramSetting_value_5.Location = new System.Drawing.Point(784, 506);
            this.lb_paramSetting_value_5.Name = "lb_paramSetting_value_5";
            this.lb_paramSetting_value_5.TabIndex = 21;
            this.lb_paramSetting_value_5.Text = "Pipe sound velocity";
            // 
            // tb_paramSetting_value_5
            // 
            this.tb_paramSetting_value_5.Location = new System.Drawing.Point(944, 502);
            this.tb_paramSetting_value_5.Name = "tb_paramSetting_value_5";
            this.tb_paramSetting_value_5.Size = new System.Drawing.Size(150, 21);
            this.tb_paramSetting_value_5.TabIndex = 22;
            this.tb_paramSetting_value_5.Leave += new System.EventHandler(this.tb_paramSetting_value_5_Leave);
            // 
            // tb_paramSetting_unit_5
            // 
            this.tb_paramSetting_unit_5.Location = new System.Drawing.Point(1100, 502);
            this.tb_paramSetting_unit_5.Name = "tb_paramSetting_unit_5";
            this.tb_paramSetting_unit_5.ReadOnly = true;
            this.tb_paramSetting_unit_5.Size = new System.Drawing.Size(64, 21);
            this.tb_paramSetting_unit_5.TabIndex = 23;
            this.tb_paramSetting_unit_5.Text = "m/s";
            // 
            // lb_paramSetting_value_8
            // 
            this.lb_paramSetting_value_8.AutoSize = true;
            this.lb_paramSetting_value_8.Location = new System.Drawing.Point(784, 534);
            this.lb_paramSetting_value_8.Name = "lb_paramSetting_value_8";
            this.lb_paramSetting_value_8.TabIndex = 24;
            this.lb_paramSetting_value_8.Text = "Transducer spacing";
            // 
            // tb_paramSetting_value_8
            // 
            this.tb_paramSetting_value_8.Location = new System.Drawing.Point(944, 530);
            this.tb_paramSetting_value_8.Name = "tb_paramSetting_value_8";
            this.tb_paramSetting_value_8.Size = new System.Drawing.Size(150, 21);
            this.tb_paramSetting_value_8.TabIndex = 25;
            this.tb_paramSetting_value_8.Leave += new System.EventHandler(this.tb_paramSetting_value_8_Leave);
            // 
            // tb_paramSetting_unit_8
            // 
            this.tb_paramSetting_unit_8.Location = new System.Drawing.Point(1100, 530);
            this.tb_paramSetting_unit_8.Name = "tb_paramSetting_unit_8";
            this.tb_paramSetting_unit_8.ReadOnly = true;
            this.tb_paramSetting_unit_8.Size = new System.Drawing.Size(64, 21);
            this.tb_paramSetting_unit_8.TabIndex = 26;
            this.tb_paramSetting_unit_8.Text = "mm";
            // 
            // dgv_info
            // 
            this.dgv_info.AllowUserToAddRows = false;
            this.dgv_info.AllowUserToDeleteRows = false;
            this.dgv_info.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_info.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_info_no,
            this.col_info_item,
            this.col_info_value});
            this.dgv_info.Location = new System.Drawing.Point(12, 476);
            this.dgv_info.Name = "dgv_info";
            this.dgv_info.RowHeadersVisible = false;
            this.dgv_info.Size = new System.Drawing.Size(760, 232);
            this.dgv_info.TabIndex = 27;
            this.dgv_info.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellClick);
            // 
            // col_info_no
            // 
            this.col_info_no.HeaderText = "No.";
            this.col_info_no.Name = "col_info_no";
            this.col_info_no.ReadOnly = true;
            this.col_info_no.Width = 50;
            // 
            // col_info_item
            // 
            this.col_info_item.HeaderText = "Item";
            this.col_info_item.Name = "col_info_item";
            this.col_info_item.ReadOnly = true;
            this.col_info_item.Width = 200;
            // 
            // col_info_value
            // 
            this.col_info_value.HeaderText = "Value";
            this.col_info_value.Name = "col_info_value";
            this.col_info_value.Width = 490;
            // 
            // btn_export
            // 
            this.btn_export.Location = new System.Drawing.Point(1084, 683);
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(80, 25);
            this.btn_export.TabIndex = 28;
            this.btn_export.Text = "Export";
            this.btn_export.UseVisualStyleBackColor = true;
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1176, 720);
            this.Controls.Add(this.dtp_startTime);
            this.Controls.Add(this.dtp_endTime);
            this.Controls.Add(this.tb_tableName);
            this.Controls.Add(this.btn_query);
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.dgv_range);
            this.Controls.Add(this.lb_measure);
            this.Controls.Add(this.btn_measure_transfer);
            this.Controls.Add(this.lb_measure_value_4);
            this.Controls.Add(this.t_measure_value_4);
            this.Controls.Add(this.t_measure_unit_4);
            this.Controls.Add(this.lb_measure_value_5);
            this.Controls.Add(this.t_measure_value_5);
            this.Controls.Add(this.lb_setting);
            this.Controls.Add(this.btn_setting_transfer);
            this.Controls.Add(this.lb_paramSetting_value_1);
            this.Controls.Add(this.tb_paramSetting_value_1);
            this.Controls.Add(this.tb_paramSetting_unit_1);
            this.Controls.Add(this.lb_paramSetting_value_2);
            this.Controls.Add(this.tb_paramSetting_value_2);
            this.Controls.Add(this.tb_paramSetting_unit_2);
            this.Controls.Add(this.lb_paramSetting_value_5);
            this.Controls.Add(this.tb_paramSetting_value_5);
            this.Controls.Add(this.tb_paramSetting_unit_5);
            this.Controls.Add(this.lb_paramSetting_value_8);
            this.Controls.Add(this.tb_paramSetting_value_8);
            this.Controls.Add(this.tb_paramSetting_unit_8);
            this.Controls.Add(this.dgv_info);
            this.Controls.Add(this.btn_export);
            this.Name = "Form1";
            this.Text = "Flow meter data analysis";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Form1_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_range)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_info)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtp_startTime;
        private System.Windows.Forms.DateTimePicker dtp_endTime;
        private System.Windows.Forms.TextBox tb_tableName;
        private System.Windows.Forms.Button btn_query;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.DataGridView dgv_range;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_range_measurement;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_range_min;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_range_max;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_range_show;
        private System.Windows.Forms.Label lb_measure;
        private System.Windows.Forms.Button btn_measure_transfer;
        private System.Windows.Forms.Label lb_measure_value_4;
        private System.Windows.Forms.TextBox t_measure_value_4;
        private System.Windows.Forms.TextBox t_measure_unit_4;
        private System.Windows.Forms.Label lb_measure_value_5;
        private System.Windows.Forms.TextBox t_measure_value_5;
        private System.Windows.Forms.Label lb_setting;
        private System.Windows.Forms.Button btn_setting_transfer;
        private System.Windows.Forms.Label lb_paramSetting_value_1;
        private System.Windows.Forms.TextBox tb_paramSetting_value_1;
        private System.Windows.Forms.TextBox tb_paramSetting_unit_1;
        private System.Windows.Forms.Label lb_paramSetting_value_2;
        private System.Windows.Forms.TextBox tb_paramSetting_value_2;
        private System.Windows.Forms.TextBox tb_paramSetting_unit_2;
        private System.Windows.Forms.Label lb_paramSetting_value_5;
        private System.Windows.Forms.TextBox tb_paramSetting_value_5;
        private System.Windows.Forms.TextBox tb_paramSetting_unit_5;
        private System.Windows.Forms.Label lb_paramSetting_value_8;
        private System.Windows.Forms.TextBox tb_paramSetting_value_8;
        private System.Windows.Forms.TextBox tb_paramSetting_unit_8;
        private System.Windows.Forms.DataGridView dgv_info;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_info_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_info_item;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_info_value;
        private System.Windows.Forms.Button btn_export;
    }
}
