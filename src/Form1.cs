/*
 * Filters flow meter records by a Min–Max range per measurement, plots them over time and exports
 * a report to Excel. The constructor seeds dgv_range and dgv_info. btn_query_Click passes the
 * ranges in dgv_range to getFlowRecords, turns the returned rows into ls_data_Filtered_show and
 * draws one ZedGraph curve per checked measurement. ExportReport then reads that shared list, the
 * chart, the info grid and the parameter text boxes, so a query has to run before an export for
 * the data sheet to hold anything. It saves the chart to a temporary JPEG and hands everything to
 * Export_ForUp03 or Export_ForUp07 according to the file extension. Export_ForUp07 puts a title,
 * three info rows, two captioned parameter tables and the chart on one sheet, and when there is
 * data it puts the time series of the checked measurements on a second sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using NPOI.SS.Util;
using NPOI.SS;
using NPOI.SS.UserModel;
using ZedGraph;
using NPOI.XSSF.UserModel;
using System.Data.SQLite;
using System.Drawing.Imaging;
using System.Globalization;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

namespace 数据分析处理软件
{
    public partial class Form1 : Form
    {
        // Labels of the report's information block (three rows of three), filled in by the info grid.
        private string[,] Fileinfo = new string[,] {
                { "Report No.", "Customer", "Meter model" },
                { "Serial No.", "Pipe size", "Fluid" },
                { "Test date", "Location", "Tester" }
            };
        // Extra text at the end of each information row, with a line to sign on.
        private string[] Fileinfo_ex = new string[] { "Inspector:", "Reviewer:", "Approver:" };
        // The rows of the last query, as both exports write them.
        public List<SampleData_points> ls_data_Filtered_show = new List<SampleData_points>();
        // Each x_ value holds its text box's number while its isChange_ flag is set (see the Leave handlers).
        private bool isChange_measure_value_4;
        private double x_measure_value_4;
        private bool isChange_paramSetting_value_1;
        private bool isChange_paramSetting_value_2;
        private bool isChange_paramSetting_value_5;
        private bool isChange_paramSetting_value_8;
        private double x_paramSetting_value_1;
        private double x_paramSetting_value_2;
        private double x_paramSetting_value_5;
        private double x_paramSetting_value_8;

        /// <summary>
        /// The constructor fills both grids before any query. dgv_range gets one row per
        /// measurement label with Min -1000000000, Max 1000000000 and the plot box checked, so a
        /// first query filters out almost nothing and plots every curve. It also sets the chart's
        /// title and its date-typed X axis.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // Rows are added in label order, and btn_query_Click and ExportReport read them back
            // by the same index k. Row k of dgv_range belongs to measurement k only while the grid
            // keeps these rows in this order.
            for (int k = 0; k < Y_axis_withoutUnit_labels.Length; k++)
            {
                dgv_range.Rows.Add(Y_axis_withoutUnit_labels[k], "-1000000000", "1000000000", true);
            }
            // Fileinfo.Length counts all nine cells of the 3×3 array, and i / 3, i % 3 walk it row
            // by row. For example, i = 4 gives Fileinfo[1, 1], "Pipe size", shown as row "5".
            // Column 2 starts empty and holds the values typed for the report.
            for (int i = 0; i < Fileinfo.Length; i++)
            {
                dgv_info.Rows.Add((i + 1).ToString(), Fileinfo[i / 3, i % 3], "");
            }
            GraphPane pane = zedGraphControl1.GraphPane;
            pane.Title.Text = "Flow meter records";
            pane.XAxis.Title.Text = "Time";
            // On a Date axis ZedGraph reads each X value as an XDate, which is why btn_query_Click
            // builds its points with new XDate(point.date). The format shows month, day, hours and
            // minutes.
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.Format = "MM-dd HH:mm";
            pane.YAxis.Title.Text = "Value";
        }

        // The unit of each measurement, in the order of Y_axis_withoutUnit_labels.
        private static readonly string[] Y_axis_units = new string[] {
                "m³/h", "m/s", "m³", "m³", "m³", "kW", "kWh", "kWh", "°C", "°C"
            };

        /// <summary>
        /// Runs the query with the bounds from dgv_range, refills ls_data_Filtered_show from the
        /// returned rows and redraws one curve per checked measurement. Any exception, from a bound
        /// that is not a number to a missing column, is shown in a message box. An exception raised
        /// before the curves are rebuilt leaves the chart as it was. If it comes after the list was
        /// cleared, the list keeps only the rows read so far, and an export then writes those.
        /// </summary>
        private void btn_query_Click(object sender, EventArgs e)
        {
            try
            {
                // Min of measurement k in bounds[k], its Max ten places on, in the argument order of getFlowRecords.
                double[] bounds = new double[2 * Y_axis_withoutUnit_labels.Length];
                for (int k = 0; k < Y_axis_withoutUnit_labels.Length; k++)
                {
                    bounds[k] = Convert.ToDouble(dgv_range.Rows[k].Cells[1].Value, CultureInfo.InvariantCulture);
                    bounds[k + Y_axis_withoutUnit_labels.Length] = Convert.ToDouble(dgv_range.Rows[k].Cells[2].Value, CultureInfo.InvariantCulture);
                }
                // The twenty bounds are passed by position, all ten Mins first and then all ten
                // Maxes, so this call works only with exactly ten labels. Fewer labels make
                // bounds[19] throw, and with more the extra bounds are never passed. Example: with
                // ten labels, measurement 3 sends bounds[3] as its Min and bounds[13] as its Max.
                DataTable dt = getFlowRecords(tb_tableName.Text, bounds[0], bounds[1], bounds[2], bounds[3], bounds[4], bounds[5], bounds[6], bounds[7], bounds[8], bounds[9],
                    bounds[10], bounds[11], bounds[12], bounds[13], bounds[14], bounds[15], bounds[16], bounds[17], bounds[18], bounds[19]);
                // Clearing before filling makes the list hold only this query's rows; the curves
                // below and both export writers read from it.
                ls_data_Filtered_show.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    // Every point refers to the one Y_axis_units array, so point.units[k] is the
                    // unit of point.info[k]. The cast needs the Time column to hold DateTime
                    // values; a null time (DBNull) throws and stops the query.
                    SampleData_points point = new SampleData_points { date = (DateTime)row["Time"], info = new double[Y_axis_withoutUnit_labels.Length], units = Y_axis_units };
                    for (int k = 0; k < Y_axis_withoutUnit_labels.Length; k++)
                    {
                        // The columns are named after the labels, with "_" for each space.
                        point.info[k] = Convert.ToDouble(row[Y_axis_withoutUnit_labels[k].Replace(' ', '_')]);
                    }
                    ls_data_Filtered_show.Add(point);
                }
                GraphPane pane = zedGraphControl1.GraphPane;
                pane.CurveList.Clear();
                // The rotator hands out the next color on each NextColor call, so curves get
                // colors in the order of the checked measurements. Unchecking one shifts the
                // colors of all curves after it.
                ColorSymbolRotator colors = new ColorSymbolRotator();
                for (int k = 0; k < Y_axis_withoutUnit_labels.Length; k++)
                {
                    // Column 3 is the plot check box. Convert.ToBoolean of a null value gives
                    // false, so a box that was never set also hides its curve.
                    if (!Convert.ToBoolean(dgv_range.Rows[k].Cells[3].Value))
                    {
                        continue;
                    }
                    // Each curve's list is built from the same points, so all curves share one X
                    // value per returned row.
                    PointPairList points = new PointPairList();
                    foreach (SampleData_points point in ls_data_Filtered_show)
                    {
                        points.Add(new XDate(point.date), point.info[k]);
                    }
                    pane.AddCurve(Y_axis_withoutUnit_labels[k], points, colors.NextColor, SymbolType.None);
                }
                // AxisChange recomputes the scales to fit the new curves and has to come before
                // Invalidate; otherwise the redraw would use the ranges of the previous data.
                zedGraphControl1.AxisChange();
                zedGraphControl1.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only the file name comes from the dialog. The filter matters only through the extension
        /// it adds to a name typed without one, since ExportReport picks the writer from the name.
        /// Cancelling writes nothing.
        /// </summary>
        private void btn_export_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel workbook (*.xlsx)|*.xlsx|Excel 97-2003 workbook (*.xls)|*.xls";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ExportReport(dialog.FileName);
            }
        }

        // Writes the report of the window as it shows now: .xls through Export_ForUp03, any other
        // name through Export_ForUp07.
        public void ExportReport(string excelName)
        {
            // The chart is saved as a JPEG under a fixed name in the temp folder, so each export
            // overwrites the previous picture. The writer reads the picture back from this path.
            string picFilePath = Path.Combine(Path.GetTempPath(), "flow_graph.jpg");
            zedGraphControl1.GetImage().Save(picFilePath, ImageFormat.Jpeg);
            string[,] info = new string[3, 3];
            // Reads column 2 of dgv_info in the order the constructor added the rows, so info[r,
            // c] is the value for the label Fileinfo[r, c]. For example, row index 7 goes to
            // info[2, 1], the value next to "Location".
            for (int i = 0; i < Fileinfo.Length; i++)
            {
                info[i / 3, i % 3] = Convert.ToString(dgv_info.Rows[i].Cells[2].Value);
            }
            // Each ParameterTable call takes label, value and unit texts in threes. The first call
            // gives two rows (the second with no unit) and the second gives four. All texts are
            // strings, so the writer stores each value as text, not as a number.
            DataTable[] tables = new DataTable[] {
                ParameterTable(lb_measure_value_4.Text, t_measure_value_4.Text, t_measure_unit_4.Text,
                    lb_measure_value_5.Text, t_measure_value_5.Text, ""),
                ParameterTable(lb_paramSetting_value_1.Text, tb_paramSetting_value_1.Text, tb_paramSetting_unit_1.Text,
                    lb_paramSetting_value_2.Text, tb_paramSetting_value_2.Text, tb_paramSetting_unit_2.Text,
                    lb_paramSetting_value_5.Text, tb_paramSetting_value_5.Text, tb_paramSetting_unit_5.Text,
                    lb_paramSetting_value_8.Text, tb_paramSetting_value_8.Text, tb_paramSetting_unit_8.Text)
            };
            string[] names = new string[] { "Measurement parameters", "Setting parameters" };
            // Each Point is the (row, column) of a table's header, zero-based, not an (x, y) on
            // screen. Both headers go on row 7 (Excel row 8), one at column A and one at column F.
            // Each table spans four columns with its first column merged over two, so the first
            // fills A–D and the second F–I. Row 6 above them takes their captions.
            Point[] location = new Point[] { new Point(7, 0), new Point(7, 5) };
            List<int> datalist = new List<int>();
            // datalist holds the 1-based numbers of the checked measurements, in label order, and
            // the writer subtracts 1 again. Example: checking only the first and ninth rows gives
            // [1, 9].
            for (int k = 0; k < Y_axis_withoutUnit_labels.Length; k++)
            {
                if (Convert.ToBoolean(dgv_range.Rows[k].Cells[3].Value))
                {
                    datalist.Add(k + 1);
                }
            }
            // The extension is compared in lower case, so "REPORT.XLS" also goes to the .xls
            // writer. Every other name, including one with no extension, is written in the .xlsx
            // format.
            if (Path.GetExtension(excelName).ToLowerInvariant() == ".xls")
            {
                // len is passed as tables.Length, so names and location need at least as many
                // entries as tables.
                Export_ForUp03(excelName, tables, names, location, tables.Length, picFilePath, info, datalist);
            }
            else
            {
                Export_ForUp07(excelName, tables, names, location, tables.Length, picFilePath, info, datalist);
            }
        }

        // A table of Parameter, Value and Unit rows, from the texts given three at a time.
        private static DataTable ParameterTable(params string[] texts)
        {
            DataTable table = new DataTable();
            // Columns added by name alone have the type string, so the writer's switch always
            // takes its string case for these tables.
            table.Columns.Add("Parameter");
            table.Columns.Add("Value");
            table.Columns.Add("Unit");
            // texts must come in whole threes, since a count not divisible by 3 makes texts[i + 1]
            // or texts[i + 2] throw IndexOutOfRangeException. Six texts make two rows and twelve
            // make four.
            for (int i = 0; i < texts.Length; i += 3)
            {
                table.Rows.Add(texts[i], texts[i + 1], texts[i + 2]);
            }
            return table;
        }

        #region 数据源批处理excel
        /// <summary>
        /// For Excel 2007 and up (.xlsx)
        /// </summary>
        public void Export_ForUp07(string excelName, DataTable[] dtSources, string[] dataTableNames, Point[] location, int len, string picFilePath, string[,] info, List<int> datalist)
        {
            // Builds the whole .xlsx in memory and writes it only at the end. The order is: table
            // headers and bodies, then picture, title row, info rows, captions, column widths,
            // data sheet and save. Rows the tables share are fetched with GetRow before CreateRow,
            // so the second table adds cells to the first table's rows instead of replacing them.
            // The title and info rows use CreateRow alone, which would drop any cells already in
            // rows 0, 2, 3 or 4.
            XSSFWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Data analysis report");
            var cellStyle = workbook.CreateCellStyle();
            var format = workbook.CreateDataFormat();
            //此处设置数据格式
            cellStyle.DataFormat = format.GetFormat("yyyy-mm-dd");
            //数据源部分，x:第几行开始  y:第几列开始
            for (int i = 0; i < len; i++)
            {
                //创建第一行列头
                IRow rowHeader = sheet.GetRow(location[i].X) ?? sheet.CreateRow(location[i].X);
                //样式
                var headStyle = workbook.CreateCellStyle();
                //设置样式大概有 行高  列宽  前景填充色  背景填充色  边框样式  字体样式  对齐方式  数据格式  
                //水平居中
                headStyle.Alignment = HorizontalAlignment.Center;
                //垂直居中
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                //边框
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                headStyle.BorderTop = BorderStyle.Thin;
                //填充樣式
                headStyle.FillPattern = FillPattern.SolidForeground;
                //設置背景色
                headStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey40Percent.Index;
                //字体
                var font = workbook.CreateFont();
                font.FontName = "Arial";
                font.FontHeightInPoints = 10;
                font.IsBold = true;//加粗
                headStyle.SetFont(font);
                // The header puts the first column name at column Y and merges Y with Y+1, then
                // writes the other names one column further right, at Y+2 and Y+3. Cell Y+1 is
                // created empty only to carry headStyle, so the border and grey fill cover the
                // whole merged area. Example: the second table at Y = 5 gets "Parameter" in F:G,
                // "Value" in H and "Unit" in I.
                for (int j = 0; j < dtSources[i].Columns.Count; j++)
                {
                    if (j == 0)
                    {
                        NPOI.SS.Util.CellRangeAddress mergedFirstColumn = new NPOI.SS.Util.CellRangeAddress(location[i].X, location[i].X, location[i].Y, location[i].Y + 1);
                        sheet.AddMergedRegion(mergedFirstColumn);
                        rowHeader.CreateCell(location[i].Y + dtSources[i].Columns[j].Ordinal).SetCellValue(dtSources[i].Columns[j].ColumnName);
                        rowHeader.GetCell(location[i].Y + dtSources[i].Columns[j].Ordinal).CellStyle = headStyle;
                        ICell cell2 = rowHeader.CreateCell(location[i].Y + 1 + dtSources[i].Columns[j].Ordinal);
                        cell2.CellStyle = headStyle;
                    }
                    else
                    {
                        rowHeader.CreateCell(location[i].Y + dtSources[i].Columns[j].Ordinal + 1).SetCellValue(dtSources[i].Columns[j].ColumnName);
                        rowHeader.GetCell(location[i].Y + dtSources[i].Columns[j].Ordinal + 1).CellStyle = headStyle;
                    }
                }
                // normalStyle (left-aligned) is for the merged parameter name cells and
                // normalStyle_else (centred) for the Value and Unit cells. Both have thin borders
                // on all sides.
                var normalStyle = workbook.CreateCellStyle();//样式1
                var normalStyle_else = workbook.CreateCellStyle();//样式2
                //对齐方式
                normalStyle.Alignment = HorizontalAlignment.Left;
                //边框
                normalStyle.BorderBottom = BorderStyle.Thin;
                normalStyle.BorderLeft = BorderStyle.Thin;
                normalStyle.BorderRight = BorderStyle.Thin;
                normalStyle.BorderTop = BorderStyle.Thin;
                //对齐方式 "其它的"
                normalStyle_else.Alignment = HorizontalAlignment.Center;
                //边框
                normalStyle_else.BorderBottom = BorderStyle.Thin;
                normalStyle_else.BorderLeft = BorderStyle.Thin;
                normalStyle_else.BorderRight = BorderStyle.Thin;
                normalStyle_else.BorderTop = BorderStyle.Thin;
                //字体
                var font_normal = workbook.CreateFont();
                font_normal.FontName = "Arial";
                font_normal.FontHeightInPoints = 10;
                font_normal.IsBold = false;//加粗
                normalStyle.SetFont(font_normal);
                normalStyle_else.SetFont(font_normal);
                for (int j = 0; j < dtSources[i].Rows.Count; j++)
                {
                    // Data rows start right under the header row, so table i uses rows X+1 through
                    // X+Rows.Count. Tables placed side by side share these rows.
                    int rowIndex = j + location[i].X + 1;
                    IRow row = sheet.GetRow(rowIndex) ?? sheet.CreateRow(rowIndex);//创建行
                    for (int k = 0; k < dtSources[i].Columns.Count; k++)
                    {
                        DataColumn column = dtSources[i].Columns[k];
                        ICell cell;
                        // The body follows the header layout: column 0 goes to the merged pair Y,
                        // Y+1 and column k to Y+k+1, so each value sits under its header name.
                        if (k == 0)
                        {
                            NPOI.SS.Util.CellRangeAddress mergedFirstColumn = new NPOI.SS.Util.CellRangeAddress(rowIndex, rowIndex, location[i].Y, location[i].Y + 1);
                            sheet.AddMergedRegion(mergedFirstColumn);
                            cell = row.CreateCell(location[i].Y);//创建单元格
                            cell.CellStyle = normalStyle;
                            ICell cell2 = row.CreateCell(location[i].Y + 1);
                            cell2.CellStyle = normalStyle;
                        }
                        else
                        {
                            cell = row.CreateCell(location[i].Y + k + 1);
                            cell.CellStyle = normalStyle_else;//单元格样式
                        }


                        // The cell first gets the value's text, then the switch overwrites it
                        // according to the column type. A failed TryParse leaves the default
                        // (DateTime.MinValue, false or 0) in the cell instead of the text. Decimal
                        // values go through double. Any type the switch does not list ends up as
                        // an empty string, even though its text was written just before.
                        string drValue = dtSources[i].Rows[j][k].ToString();
                        cell.SetCellValue(drValue);
                        switch (column.DataType.ToString())
                        {
                            case "System.String": //字符串类型
                                cell.SetCellValue(drValue);
                                break;
                            // This is the only case that replaces the border style, here with the
                            // yyyy-mm-dd cellStyle.
                            case "System.DateTime": //日期类型
                                DateTime dateV;
                                DateTime.TryParse(drValue, out dateV);
                                cell.SetCellValue(dateV);
                                cell.CellStyle = cellStyle;
                                break;
                            case "System.Boolean": //布尔型
                                bool boolV = false;
                                bool.TryParse(drValue, out boolV);
                                cell.SetCellValue(boolV);
                                break;
                            case "System.Int16": //整型
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                long intV = 0;
                                long.TryParse(drValue, out intV);
                                cell.SetCellValue(intV);
                                break;
                            case "System.Decimal": //浮点型
                            case "System.Double":
                                double doubV = 0;
                                double.TryParse(drValue, out doubV);
                                cell.SetCellValue(doubV);
                                break;
                            case "System.DBNull": //空值处理
                                cell.SetCellValue("");
                                break;
                            default:
                                cell.SetCellValue("");
                                break;
                        }

                    }

                }

            }

            //数据图片插入
            int colIndex_pic = 5;
            // Zero-based column 5 and row 18 put the picture's top-left corner at F19, below both
            // tables. The anchor first spans one cell; Resize(11.02, 15) then changes the size by
            // those factors across and down, keeping the top-left corner.
            int rowIndex_pic = 18;
            if (!string.IsNullOrEmpty(picFilePath))
            {
                byte[] bytes = System.IO.File.ReadAllBytes(picFilePath);
                var pictureIdx = workbook.AddPicture(bytes, PictureType.JPEG);
                XSSFDrawing patriarch = (XSSFDrawing)sheet.CreateDrawingPatriarch();
                XSSFClientAnchor anchor = new XSSFClientAnchor(0, 0, 100, 50, colIndex_pic, rowIndex_pic, colIndex_pic + 1, rowIndex_pic + 1);
                XSSFPicture pict = (XSSFPicture)patriarch.CreatePicture(anchor, pictureIdx);
                pict.Resize(11.02, 15);
            }
            //文件信息
            CellRangeAddress cellRangeAddress = new CellRangeAddress(0, 0, 0, 15);//合并单元格
            // The title spans columns 0–15 (A–P), the same width as the info rows below, which end
            // at column 15.
            sheet.AddMergedRegion(cellRangeAddress);

            // Row 0 is still empty here, so CreateRow loses nothing. Height is in twentieths of a
            // point, so 700 makes the title row 35 points high.
            IRow row0 = sheet.CreateRow(0);
            /*------------------第一行-----------------------*/
            var style0 = workbook.CreateCellStyle();
            row0.Height = 700;
            IFont font0 = workbook.CreateFont();
            font0.FontHeightInPoints = 14;
            font0.IsBold = true;
            font0.FontName = "Arial";
            style0.SetFont(font0);
            style0.Alignment = HorizontalAlignment.Left;
            style0.VerticalAlignment = VerticalAlignment.Bottom;
            style0.BorderBottom = BorderStyle.Thin;//单下边框
            style0.BorderLeft = BorderStyle.None;
            style0.BorderRight = BorderStyle.None;
            style0.BorderTop = BorderStyle.None;
            // All sixteen cells get style0, so the bottom border runs under the whole merged title
            // and not just under A.
            for (int i = 0; i < 16; i++)
            {
                row0.CreateCell(i);
                row0.GetCell(i).CellStyle = style0;
            }
            row0.GetCell(0).SetCellValue("Ultrasonic flow meter test report");

            // style1 has no border and is used for the labels. style2 is 9 pt with only a bottom
            // border and is used for the values and the sign-off text, which gives each of them a
            // line to write on.
            var style1 = workbook.CreateCellStyle();
            IFont font1 = workbook.CreateFont();
            font1.FontHeightInPoints = 10;
            font1.IsBold = false;
            font1.FontName = "Arial";
            style1.SetFont(font1);
            style1.Alignment = HorizontalAlignment.Left;
            style1.VerticalAlignment = VerticalAlignment.Center;
            style1.BorderBottom = BorderStyle.None;
            style1.BorderLeft = BorderStyle.None;
            style1.BorderRight = BorderStyle.None;
            style1.BorderTop = BorderStyle.None;

            var style2 = workbook.CreateCellStyle();
            IFont font2 = workbook.CreateFont();
            font2.FontHeightInPoints = 9;
            font2.IsBold = false;
            font2.FontName = "Arial";
            style2.SetFont(font2);
            style2.Alignment = HorizontalAlignment.Left;
            style2.VerticalAlignment = VerticalAlignment.Center;
            style2.BorderBottom = BorderStyle.Thin;
            style2.BorderLeft = BorderStyle.None;
            style2.BorderRight = BorderStyle.None;
            style2.BorderTop = BorderStyle.None;

            // Info rows go to rows 2–4 (Excel 3–5), leaving row 1 blank under the title. Each item
            // is merged over two columns: label A:B, value C:D; label F:G, value H:I; label K:L,
            // value M:N; then Fileinfo_ex in O:P. Columns E and J stay empty as gaps.
            for (int i = 0; i < 3; i++)
            {
                /*------------------第三行-----------------------*/
                IRow row = sheet.CreateRow(i + 2);
                // These rows are made with CreateRow, so a table body or caption placed in rows
                // 2–4 would be wiped here. With the headers on row 7 and the captions on row 6,
                // they are clear.
                NPOI.SS.Util.CellRangeAddress rangeAddress = new NPOI.SS.Util.CellRangeAddress(i + 2, i + 2, 0, 1);
                sheet.AddMergedRegion(rangeAddress);
                ICell cell1 = row.CreateCell(0);
                cell1.SetCellValue(Fileinfo[i, 0]);
                cell1.CellStyle = style1;
                //单独合并
                NPOI.SS.Util.CellRangeAddress rangeAddress2 = new NPOI.SS.Util.CellRangeAddress(i + 2, i + 2, 2, 3);
                sheet.AddMergedRegion(rangeAddress2);
                cell1 = row.CreateCell(2);
                cell1.SetCellValue(info[i, 0]);
                cell1.CellStyle = style2;
                // The second cell of each merged value pair is created only to carry style2, so
                // the underline spans both columns.
                cell1 = row.CreateCell(3);
                cell1.CellStyle = style2;

                //单独合并
                NPOI.SS.Util.CellRangeAddress rangeAddress3 = new NPOI.SS.Util.CellRangeAddress(i + 2, i + 2, 5, 6);
                sheet.AddMergedRegion(rangeAddress3);
                cell1 = row.CreateCell(5);
                cell1.SetCellValue(Fileinfo[i, 1]);
                cell1.CellStyle = style1;
                NPOI.SS.Util.CellRangeAddress rangeAddress4 = new NPOI.SS.Util.CellRangeAddress(i + 2, i + 2, 7, 8);
                sheet.AddMergedRegion(rangeAddress4);
                cell1 = row.CreateCell(7);
                cell1.SetCellValue(info[i, 1]);
                cell1.CellStyle = style2;
                cell1 = row.CreateCell(8);
                cell1.CellStyle = style2;

                NPOI.SS.Util.CellRangeAddress rangeAddress5 = new NPOI.SS.Util.CellRangeAddress(i + 2, i + 2, 10, 11);
                sheet.AddMergedRegion(rangeAddress5);
                cell1 = row.CreateCell(10);
                cell1.SetCellValue(Fileinfo[i, 2]);
                cell1.CellStyle = style1;
                NPOI.SS.Util.CellRangeAddress rangeAddress6 = new NPOI.SS.Util.CellRangeAddress(i + 2, i + 2, 12, 13);
                sheet.AddMergedRegion(rangeAddress6);
                cell1 = row.CreateCell(12);
                cell1.SetCellValue(info[i, 2]);
                cell1.CellStyle = style2;
                cell1 = row.CreateCell(13);
                row.GetCell(13).CellStyle = style2;

                NPOI.SS.Util.CellRangeAddress rangeAddress7 = new NPOI.SS.Util.CellRangeAddress(i + 2, i + 2, 14, 15);
                sheet.AddMergedRegion(rangeAddress7);
                cell1 = row.CreateCell(14);
                cell1.SetCellValue(Fileinfo_ex[i]);
                cell1.CellStyle = style2;
                cell1 = row.CreateCell(15);
                cell1.CellStyle = style2;
            }

            // style_1 is bold and centred with no border, and is used for the table captions.
            ICellStyle style_1 = workbook.CreateCellStyle();
            //字体
            IFont ifont = workbook.CreateFont();
            ifont.FontHeightInPoints = 10;//字体大小
            ifont.IsBold = true;//字体加粗
            ifont.FontName = "Arial";
            style_1.SetFont(ifont);
            //设置单元格样式
            //水平居中
            style_1.Alignment = HorizontalAlignment.Center;
            //垂直居中
            style_1.VerticalAlignment = VerticalAlignment.Center;
            for (int i = 0; i < len; i++)
            {
                // Captions are written last into row X-1, which tables side by side share. A
                // table therefore needs X of at least 1, and X-1 must not fall on the title, the
                // info rows or another table's body.
                IRow row_1 = sheet.GetRow(location[i].X - 1) ?? sheet.CreateRow(location[i].X - 1);
                // The caption merges Y through Y + Columns.Count, which is four columns for a
                // three-column table, matching the header's extra merged column. The first caption
                // covers A7:D7 and the second F7:I7.
                CellRangeAddress cellRangeAddre = new CellRangeAddress(location[i].X - 1, location[i].X - 1, location[i].Y, location[i].Y + dtSources[i].Columns.Count);//合并单元格
                sheet.AddMergedRegion(cellRangeAddre);
                ICell cell_11 = row_1.CreateCell(location[i].Y);
                cell_11.SetCellValue(dataTableNames[i]);
                cell_11.CellStyle = style_1;
            }
            //调整A列之间的列宽
            //单位:一个字符宽度的1/256
            sheet.SetColumnWidth(1, 1000);
            // Widths are in 1/256 of a character, so 1000 is about four characters. Columns B, G
            // and L are the second halves of the merged label pairs (and B and G of the tables'
            // parameter cells), so narrowing them keeps those pairs compact.
            sheet.SetColumnWidth(6, 1000);
            sheet.SetColumnWidth(11, 1000);

            #region 分析数据
            //附加页，用来输出处理数据
            var cellStyle1 = workbook.CreateCellStyle();
            // On the data sheet, cellStyle1 (bold, full borders) is for the header row.
            // cellStyle_other has only a right border and is used for time and unit cells, which
            // closes off each value/unit pair. cellStyle1_else has no border and is used for the
            // values.
            IFont font_01 = workbook.CreateFont();
            font_01.FontHeightInPoints = 10;
            font_01.IsBold = true;
            font_01.FontName = "Arial";
            cellStyle1.SetFont(font_01);
            cellStyle1.Alignment = HorizontalAlignment.Center;
            cellStyle1.VerticalAlignment = VerticalAlignment.Center;
            cellStyle1.BorderBottom = BorderStyle.Thin;//下边框
            cellStyle1.BorderLeft = BorderStyle.Thin;//左边框
            cellStyle1.BorderRight = BorderStyle.Thin;//右边框
            cellStyle1.BorderTop = BorderStyle.Thin;//上边框
            var cellStyle_other = workbook.CreateCellStyle();
            IFont font_0 = workbook.CreateFont();
            font_0.FontHeightInPoints = 10;
            font_0.IsBold = false;
            font_0.FontName = "Arial";
            cellStyle_other.SetFont(font_0);
            cellStyle_other.Alignment = HorizontalAlignment.Center;
            cellStyle_other.VerticalAlignment = VerticalAlignment.Center;
            cellStyle_other.BorderRight = BorderStyle.Thin;//右边框
            var cellStyle1_else = workbook.CreateCellStyle();
            IFont font_1 = workbook.CreateFont();
            font_1.FontHeightInPoints = 10;
            font_1.IsBold = false;
            font_1.FontName = "Arial";
            cellStyle1_else.SetFont(font_1);
            cellStyle1_else.Alignment = HorizontalAlignment.Center;
            cellStyle1_else.VerticalAlignment = VerticalAlignment.Center;
            //增加数据
            if (datalist.Count != 0 && ls_data_Filtered_show.Count != 0)
            {
                // The second sheet is made only when at least one measurement is checked and the
                // last query returned rows; otherwise the workbook has the report sheet alone. The
                // plot boxes are read at export time, so they can differ from those of the chart
                // as drawn.
                ISheet sheet_new = workbook.CreateSheet("Analysis report data");
                for (int i = 0; i < ls_data_Filtered_show.Count; i++)
                {
                    // Data start at row 1, one row per queried point, because row 0 is kept for
                    // the header written after this loop.
                    IRow row2 = sheet_new.CreateRow(i + 1);
                    //获取第一行第一列，保存时间
                    var cell2 = row2.CreateCell(0);
                    // The time is stored as formatted text, not as an Excel date value, so Excel
                    // will not sort or calculate it as a date.
                    cell2.SetCellValue(ls_data_Filtered_show[i].date.ToString("yyyy-MM-dd HH:mm:ss"));
                    cell2.CellStyle = cellStyle_other;
                    //数据
                    for (int j = 0; j < datalist.Count; j++)
                    {
                        // Each checked measurement takes two columns, its value at j*2+1 and its
                        // unit at j*2+2, and datalist[j] - 1 turns the 1-based number back into an
                        // index of info and units. Example: datalist [1, 9] puts the first
                        // measurement's value in B and unit in C, and the ninth's in D and E.
                        var cell_data = row2.CreateCell(j * 2 + 1);
                        cell_data.SetCellValue(ls_data_Filtered_show[i].info[datalist[j] - 1]);
                        cell_data.CellStyle = cellStyle1_else;
                        var cell_unit = row2.CreateCell(j * 2 + 2);
                        cell_unit.SetCellValue(ls_data_Filtered_show[i].units[datalist[j] - 1]);
                        cell_unit.CellStyle = cellStyle_other;
                    }
                }
                //banner
                IRow row1 = sheet_new.CreateRow(0);
                // Creating row 0 here loses nothing, since the loop above started at row 1. 600
                // twentieths of a point make the header 30 points high.
                row1.Height = 600;
                var cell1 = row1.CreateCell(0);
                cell1.SetCellValue("Time");
                cell1.CellStyle = cellStyle1;
                for (int i = 0; i < datalist.Count; i++)
                {
                    // Each measurement name is merged over its value/unit pair, so it stands above
                    // both columns.
                    CellRangeAddress mergedHeader = new CellRangeAddress(0, 0, i * 2 + 1, i * 2 + 2);
                    sheet_new.AddMergedRegion(mergedHeader);
                    cell1 = row1.CreateCell(i * 2 + 1);
                    cell1.SetCellValue(Y_axis_withoutUnit_labels[datalist[i] - 1]);
                    cell1.CellStyle = cellStyle1;
                    cell1 = row1.CreateCell(i * 2 + 2);
                    cell1.CellStyle = cellStyle1;
                }
                // 5140/256 is about 20 characters, enough for a "yyyy-MM-dd HH:mm:ss" time.
                sheet_new.SetColumnWidth(0, 5140);
            }
            #endregion

            // Marks the report sheet as the active one, not the data sheet created after it.
            sheet.IsActive = true;
            try
            {
                // File.Create creates the file or overwrites an existing one. Any exception in
                // creating or writing, for example from the file being open in another program,
                // ends in "Save failed" with no detail. The workbook is closed inside the using,
                // before the stream is disposed.
                using (System.IO.FileStream nExcelFileStream = System.IO.File.Create(excelName))
                {
                    workbook.Write(nExcelFileStream);
                    workbook.Close();
                }
                MessageBox.Show("Save successfully");
            }
            catch
            {
                MessageBox.Show("Save failed");
            }
        }
        #endregion
    }
}
