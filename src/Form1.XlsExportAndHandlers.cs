/*
 * Builds an Excel 97-2003 report with NPOI and handles a set of form events for unit switching,
 * input parsing, grid editing and the chart's context menu. Export_ForUp03 writes each DataTable
 * at its given row and column on the first sheet, adds an optional picture, a title row, a
 * three-row information block and a name above each table. When plot series are selected, it also
 * writes the filtered time series to a second sheet, then saves the file. The Leave handlers parse
 * text boxes into the x_ fields and set the matching isChange_ flags. The unit buttons convert
 * only the flagged fields and rewrite their boxes. getFlowRecords runs a parameterized range query
 * against SQL Server, taking its time window from the form's date pickers.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using ZedGraph;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Configuration;
using System.Globalization;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace 数据分析处理软件
{
    public partial class Form1 : Form
    {
        #region Export_ForUp03
        //Method of exporting tables (including pictures) to excel 97-2003 (.xls)
        public void Export_ForUp03(string excelName, DataTable[] dtSources, string[] dataTableNames, Point[] location, int len, string picFilePath, string[,] info, List<int> datalist)
        {
            // Only the first len entries of dtSources, dataTableNames and location are used. Each
            // location is a Point whose X is the sheet row of the table header and whose Y is its
            // first column. Besides the arguments, the method reads the form fields Fileinfo,
            // Fileinfo_ex, ls_data_Filtered_show and Y_axis_withoutUnit_labels.
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            ISheet sheet1 = hssfworkbook.CreateSheet("Data analysis report");
            //Set the time type of exported data
            ICellStyle cellStyleTime = hssfworkbook.CreateCellStyle();
            // Excel format codes read mm after yyyy as the month, so date cells show only year,
            // month and day, with no time.
            IDataFormat dataFormatCustom = hssfworkbook.CreateDataFormat();
            cellStyleTime.DataFormat = dataFormatCustom.GetFormat("yyyy-mm-dd");

            #region Multiple DataTable
            
            // Tables are laid out one after another. Rows are fetched before they are created, so
            // tables that share a header or data row at different Y columns end up in the same row
            // instead of replacing each other.
            for (int k = 0; k < len; k++)
            {
                //create a row
                IRow rowheader = sheet1.GetRow(location[k].X) ?? sheet1.CreateRow(location[k].X);
                //Set heading cell style
                ICellStyle headerStyle = hssfworkbook.CreateCellStyle();
                // A new header style and font are created for every table instead of being shared
                // across tables.
                headerStyle.Alignment = HorizontalAlignment.Center;
                headerStyle.VerticalAlignment = VerticalAlignment.Center;
                headerStyle.BorderBottom = BorderStyle.Thin;
                headerStyle.BorderLeft = BorderStyle.Thin;
                headerStyle.BorderRight = BorderStyle.Thin;
                headerStyle.BorderTop = BorderStyle.Thin;
                headerStyle.FillPattern = FillPattern.SolidForeground;
                headerStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey40Percent.Index;
                IFont	font = hssfworkbook.CreateFont();
                font.FontName = "Arial";
                font.FontHeightInPoints = 10;
                font.IsBold = true;
                headerStyle.SetFont(font);

                //write the header of every table
                for (int i = 0; i < dtSources[k].Columns.Count; i++)
                {
                    // The first column is two cells wide: its name goes in cell Y and the merged
                    // cell Y+1 gets only the border style. For example, with Y = 0 and three
                    // columns, the names land in cells 0 (merged with 1), 2 and 3.
                    if (i == 0)
                    {
                        sheet1.AddMergedRegion(new CellRangeAddress(location[k].X, location[k].X, location[k].Y, location[k].Y + 1));
                        rowheader.CreateCell(location[k].Y + dtSources[k].Columns[i].Ordinal).SetCellValue(dtSources[k].Columns[i].ColumnName);
                        rowheader.GetCell(location[k].Y + dtSources[k].Columns[i].Ordinal).CellStyle = headerStyle;                        
                        ICell cell = rowheader.CreateCell(location[k].Y + 1 + dtSources[k].Columns[i].Ordinal);
                        cell.CellStyle = headerStyle;
                    }
                    else
                    {
                        // Every later column is shifted right by one to make room for the doubled
                        // first column, so column ordinal i lands at Y + i + 1.
                        rowheader.CreateCell(location[k].Y + dtSources[k].Columns[i].Ordinal + 1).SetCellValue(dtSources[k].Columns[i].ColumnName);
                        rowheader.GetCell(location[k].Y + dtSources[k].Columns[i].Ordinal + 1).CellStyle = headerStyle;
                    }
                }

                //set first column cell style
                ICellStyle cellStyle1 = hssfworkbook.CreateCellStyle();
                cellStyle1.Alignment = HorizontalAlignment.Left;
                cellStyle1.BorderBottom = BorderStyle.Thin;
                cellStyle1.BorderLeft = BorderStyle.Thin;
                cellStyle1.BorderRight = BorderStyle.Thin;
                cellStyle1.BorderTop = BorderStyle.Thin;
                //cell contents style
                ICellStyle cellStyle2 = hssfworkbook.CreateCellStyle();
                cellStyle2.Alignment = HorizontalAlignment.Center;
                cellStyle2.BorderBottom = BorderStyle.Thin;
                cellStyle2.BorderLeft = BorderStyle.Thin;
                cellStyle2.BorderRight = BorderStyle.Thin;
                cellStyle2.BorderTop = BorderStyle.Thin;
                //font style of two cells
                IFont	font1 = hssfworkbook.CreateFont();
                font1.FontName = "Arial";
                font1.FontHeightInPoints = 10;
                font1.IsBold = false;
                cellStyle1.SetFont(font1);
                cellStyle2.SetFont(font1);
                //write the content of table
                for (int j = 0; j < dtSources[k].Rows.Count; ++j)
                {
                    // Data rows start directly below the header row; tables side by side share them.
                    int currentRow = j + location[k].X + 1;
                    // Data row j of a table at header row X goes to sheet row X + 1 + j. For X =
                    // 6, the first data row is row 7.
                    IRow row = sheet1.GetRow(currentRow) ?? sheet1.CreateRow(currentRow);

                    //cell font style
                    for (int i = 0; i < dtSources[k].Columns.Count; ++i)
                    {
                        DataColumn column = dtSources[k].Columns[i];
                        
                        ICell cell;

                        //merge two cells for the first column
                        if (i == 0)
                        {
                            // The first column is merged over Y and Y+1 on every data row, which
                            // matches the two-cell header above it.
                            sheet1.AddMergedRegion(new CellRangeAddress(currentRow, currentRow, location[k].Y, location[k].Y + 1));
                            cell = row.CreateCell(location[k].Y);
                            cell.CellStyle = cellStyle1;
                            ICell cell2 = row.CreateCell(location[k].Y + 1);
                            cell2.CellStyle = cellStyle1;
                        }
                        else
                        {
                            // This uses the same Y + i + 1 offset as the header loop, so each
                            // value stays under its column name.
                            cell = row.CreateCell(location[k].Y + i + 1);
                            cell.CellStyle = cellStyle2;
                        }
                        //-Write cell content
                        string cellValue = dtSources[k].Rows[j][i].ToString();
                        // The text form is written first, and the switch below then overwrites it
                        // with a typed value based on the column's DataType.
                        cell.SetCellValue(cellValue);

                        // Every parse below uses the cell's ToString text and falls back to the
                        // type's default when parsing fails: DateTime.MinValue, false or 0. Both
                        // the formatting and the parsing use the current culture.
                        switch (column.DataType.ToString())
                        {
                            case "System.String"://string
                                cell.SetCellValue(cellValue);
                                break;
                            // Date cells get cellStyleTime in place of the bordered style, so they
                            // carry the yyyy-mm-dd format.
                            case "System.DateTime"://time
                                DateTime dateV;
                                DateTime.TryParse(cellValue, out dateV);
                                cell.SetCellValue(dateV);
                                cell.CellStyle = cellStyleTime;
                                break;
                            case "System.Boolean":
                                bool boolV = false;
                                bool.TryParse(cellValue, out boolV);
                                cell.SetCellValue(boolV);
                                break;
                            // All integer widths listed here are stored through a long. Excel then
                            // keeps them as numbers.
                            case "System.Int16":
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                long intV = 0;
                                long.TryParse(cellValue, out intV);
                                cell.SetCellValue(intV);
                                break;
                            // Decimal values pass through double, so digits beyond double
                            // precision do not reach the sheet.
                            case "System.Decimal":
                            case "System.Double":
                                double doubV = 0;
                                double.TryParse(cellValue, out doubV);
                                cell.SetCellValue(doubV);
                                break;
                            case "System.DBNull":
                                cell.SetCellValue("");
                                break;
                            // Column types not named above, such as System.Single or System.Guid,
                            // end up as empty cells.
                            default:
                                cell.SetCellValue("");
                                break;
                        }
                    }
                }
            }
            #endregion
            
            #region Picture
            
            //Determine the position of image cells
            int col1 = 5;
            // The picture is anchored at the fixed cell in column 5, row 18, whatever tables were
            // placed there.
            int row1 = 18;
            // An empty or null path skips the picture entirely. A path that cannot be read throws
            // here, before the save step, and that exception is not inside the try block below.
            if (!string.IsNullOrEmpty(picFilePath))
            {
                // The bytes are registered as JPEG regardless of the file's actual format.
                byte[] picBytes = File.ReadAllBytes(picFilePath);
                //Create cells to load pictures
                int pictureIndex = hssfworkbook.AddPicture(picBytes, PictureType.JPEG);
                HSSFPatriarch patriarch = (HSSFPatriarch)sheet1.CreateDrawingPatriarch();
                // The anchor starts at the fixed cell and spans one column and one row. Resize
                // below then scales the picture by fixed factors relative to that anchor.
                HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 100, 50, col1, row1, col1 + 1, row1 + 1);
                HSSFPicture picture = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIndex);
                picture.Resize(10.05, 12.75);
            }

            #endregion

            #region Information分割线
            
            //合并相应的单元格
            CellRangeAddress region = new CellRangeAddress(0, 0, 0, 15);
            // The title row is merged across columns 0 to 15, the same sixteen columns the info
            // block uses.
            sheet1.AddMergedRegion(region);
            //创建相应的行与列
            IRow rowTitle = sheet1.CreateRow(0);
            //设置行高
            rowTitle.Height = 700;
            //设置单元格样式
            ICellStyle hStyle0 = hssfworkbook.CreateCellStyle();
            //字体
            IFont hFont0 = hssfworkbook.CreateFont();
            hFont0.FontHeightInPoints = 14;
            hFont0.IsBold = true;
            hFont0.FontName = "Arial";
            hStyle0.SetFont(hFont0);
            hStyle0.Alignment = HorizontalAlignment.Left;
            hStyle0.VerticalAlignment = VerticalAlignment.Bottom;
            hStyle0.BorderBottom = BorderStyle.Thin;
            hStyle0.BorderLeft = BorderStyle.None;
            hStyle0.BorderRight = BorderStyle.None;
            hStyle0.BorderTop = BorderStyle.None;
            //创建具体的单元格并附上格式
            for (int j = 0; j < 16; j++)
            {
                // All sixteen cells get the style so the bottom border runs under the whole merged
                // title, not only the first cell.
                rowTitle.CreateCell(j);//具体要输出的列数
                rowTitle.GetCell(j).CellStyle = hStyle0;//单元格格式
            }
            // The text sits in cell 0 because a merged region shows only the content of its
            // top-left cell.
            rowTitle.GetCell(0).SetCellValue("Ultrasonic flow meter test report");
            //设置单元格样式1
            ICellStyle hStyle1 = hssfworkbook.CreateCellStyle();
            //字体1
            IFont hFont1 = hssfworkbook.CreateFont();
            // hStyle1 has no borders and is used for the label cells. hStyle2 draws a bottom rule
            // and is used for the value cells.
            hFont1.FontHeightInPoints = 10;
            hFont1.IsBold = false;
            hFont1.FontName = "Arial";
            hStyle1.SetFont(hFont1);
            hStyle1.Alignment = HorizontalAlignment.Left;
            hStyle1.VerticalAlignment = VerticalAlignment.Center;
            hStyle1.BorderBottom = BorderStyle.None;
            hStyle1.BorderLeft = BorderStyle.None;
            hStyle1.BorderRight = BorderStyle.None;
            hStyle1.BorderTop = BorderStyle.None;
            //设置单元格样式2
            ICellStyle hStyle2 = hssfworkbook.CreateCellStyle();
            //字体2
            IFont hFont2 = hssfworkbook.CreateFont();
            hFont2.FontHeightInPoints = 9;
            hFont2.IsBold = false;
            hFont2.FontName = "Arial";
            hStyle2.SetFont(hFont2);
            hStyle2.Alignment = HorizontalAlignment.Left;
            hStyle2.VerticalAlignment = VerticalAlignment.Center;
            hStyle2.BorderBottom = BorderStyle.Thin;
            hStyle2.BorderLeft = BorderStyle.None;
            hStyle2.BorderRight = BorderStyle.None;
            hStyle2.BorderTop = BorderStyle.None;
            //写入info
            for (int j = 0; j < 3; ++j)
            {
                // Info rows are sheet rows 2, 3 and 4, and row 1 stays blank. Each row holds three
                // label/value pairs plus one extra value, so Fileinfo and info must be at least 3
                // by 3, and Fileinfo_ex must have at least 3 entries.
                IRow row0 = sheet1.CreateRow(j + 2);
                //信息参数1
                CellRangeAddress region0 = new CellRangeAddress(j + 2, j + 2, 0, 1);
                // Layout per info row: label in 0–1, value in 2–3, label in 5–6, value in 7–8,
                // label in 10–11, value in 12–13, extra value in 14–15. Columns 4 and 9 stay empty
                // as gaps.
                sheet1.AddMergedRegion(region0);
                ICell cell0 = row0.CreateCell(0);
                cell0.SetCellValue(Fileinfo[j, 0]);
                cell0.CellStyle = hStyle1;
                region0 = new CellRangeAddress(j + 2, j + 2, 2, 3);
                sheet1.AddMergedRegion(region0);
                cell0 = row0.CreateCell(2);
                cell0.SetCellValue(info[j, 0]);//一个参数--二个参数--三个参数
                cell0.CellStyle = hStyle2;
                // The second cell of each merged value pair is created only to carry the bottom
                // border, so the rule spans both cells.
                cell0 = row0.CreateCell(3);
                cell0.CellStyle = hStyle2;
                //信息参数2
                region0 = new CellRangeAddress(j + 2, j + 2, 5, 6);
                sheet1.AddMergedRegion(region0);
                cell0 = row0.CreateCell(5);
                cell0.SetCellValue(Fileinfo[j, 1]);
                cell0.CellStyle = hStyle1;
                region0 = new CellRangeAddress(j + 2, j + 2, 7, 8);
                sheet1.AddMergedRegion(region0);
                cell0 = row0.CreateCell(7);
                cell0.SetCellValue(info[j, 1]);//一个参数--二个参数--三个参数
                cell0.CellStyle = hStyle2;
                cell0 = row0.CreateCell(8);
                cell0.CellStyle = hStyle2;
                //信息参数3
                region0 = new CellRangeAddress(j + 2, j + 2, 10, 11);
                sheet1.AddMergedRegion(region0);
                cell0 = row0.CreateCell(10);
                cell0.SetCellValue(Fileinfo[j, 2]);
                cell0.CellStyle = hStyle1;
                region0 = new CellRangeAddress(j + 2, j + 2, 12, 13);
                sheet1.AddMergedRegion(region0);
                cell0 = row0.CreateCell(12);
                cell0.SetCellValue(info[j, 2]);//一个参数--二个参数--三个参数
                cell0.CellStyle = hStyle2;
                cell0 = row0.CreateCell(13);
                row0.GetCell(13).CellStyle = hStyle2;

                //扩展信息
                region0 = new CellRangeAddress(j + 2, j + 2, 14, 15);
                sheet1.AddMergedRegion(region0);
                cell0 = row0.CreateCell(14);
                // Fileinfo_ex is indexed only by row, so each info row has a single extra value.
                cell0.SetCellValue(Fileinfo_ex[j]);
                cell0.CellStyle = hStyle2;
                cell0 = row0.CreateCell(15);
                cell0.CellStyle = hStyle2;
            }
            #endregion     

            #region DatatableName

            //把表名添加到头部
            ICellStyle tableNameStyle = hssfworkbook.CreateCellStyle();
            //字体
            IFont font2 = hssfworkbook.CreateFont();
            // Bold, centred font for the table names written in the row above each header.
            font2.FontHeightInPoints = 10;
            font2.IsBold = true;
            font2.FontName = "Arial";
            tableNameStyle.SetFont(font2);
            tableNameStyle.Alignment = HorizontalAlignment.Center;
            tableNameStyle.VerticalAlignment = VerticalAlignment.Center;

            // This runs after the info block, so a table name placed in rows 2–4 is added to the
            // existing info row rather than creating a new one.
            for (int j = 0; j < len; ++j)
            {
                // The table name goes in the row just above each header, so every location[j].X
                // must be at least 1. Tables side by side share this row.
                IRow row = sheet1.GetRow(location[j].X - 1) ?? sheet1.CreateRow(location[j].X - 1);
                // The merge spans Y to Y + Columns.Count, which is Columns.Count + 1 cells. That
                // matches the table width, since the first column takes two cells. For three
                // columns at Y = 0, the name covers cells 0 to 3.
                CellRangeAddress region1 = new CellRangeAddress(location[j].X - 1, location[j].X - 1, location[j].Y, location[j].Y + dtSources[j].Columns.Count);
                sheet1.AddMergedRegion(region1);

                ICell cell = row.CreateCell(location[j].Y);
                cell.SetCellValue(dataTableNames[j]);
                cell.CellStyle = tableNameStyle;
            }

            //单元格内部设置 
            sheet1.SetColumnWidth(1,1000);
            // Column widths are in 1/256 of a character, so 1000 is about four characters. Columns
            // 1, 6 and 11 are the narrow second halves of the three label merges in the info
            // block.
            sheet1.SetColumnWidth(6, 1000);
            sheet1.SetColumnWidth(11, 1000);

            //在Excel新建图表时添加数据表格
            //头部单元格样式
            ICellStyle cellheader = hssfworkbook.CreateCellStyle();
            // These three styles serve only the second sheet: a bordered bold header, a centred
            // cell with a right border for the time and unit columns, and a plain centred style
            // for values.
            IFont font3 = hssfworkbook.CreateFont();
            font3.FontHeightInPoints = 10;
            font3.IsBold = true;
            font3.FontName = "Arial";
            cellheader.SetFont(font3);
            cellheader.Alignment = HorizontalAlignment.Center;
            cellheader.VerticalAlignment = VerticalAlignment.Center;
            cellheader.BorderBottom = BorderStyle.Thin;
            cellheader.BorderLeft = BorderStyle.Thin;
            cellheader.BorderRight = BorderStyle.Thin;
            cellheader.BorderTop = BorderStyle.Thin;
            //时间单元格样式
            ICellStyle timeStyle = hssfworkbook.CreateCellStyle();
            IFont font4 = hssfworkbook.CreateFont();
            font4.FontHeightInPoints = 10;
            font4.IsBold = false;
            font4.FontName = "Arial";
            timeStyle.SetFont(font4);
            timeStyle.Alignment = HorizontalAlignment.Center;
            timeStyle.VerticalAlignment = VerticalAlignment.Center;
            timeStyle.BorderRight = BorderStyle.Thin;
            //统一内容样式
            ICellStyle contentStyle = hssfworkbook.CreateCellStyle();
            IFont font5 = hssfworkbook.CreateFont();
            font5.FontHeightInPoints = 10;
            font5.IsBold = false;
            font5.FontName = "Arial";
            contentStyle.SetFont(font5);
            contentStyle.Alignment = HorizontalAlignment.Center;
            contentStyle.VerticalAlignment = VerticalAlignment.Center;
            //根据共用的头部来区分数据的种类
            if (datalist.Count != 0 && ls_data_Filtered_show.Count != 0)
            {
                // The second sheet is created only when at least one series is selected in
                // datalist and the filtered data list is not empty. Otherwise the workbook has a
                // single sheet.
                ISheet sheet2 = hssfworkbook.CreateSheet("Analysis report data");
                //第二张表用于放置图表中的数据
                //首先填充主体内容
                for (int i = 0; i < ls_data_Filtered_show.Count; ++i)
                {
                    // Data starts at row 1 because row 0 is filled with the header after this
                    // loop.
                    IRow row = sheet2.CreateRow(i + 1);
                    ICell cell = row.CreateCell(0);
                    // The time is written as formatted text with a 24-hour clock, not as an Excel
                    // date value.
                    cell.SetCellValue(ls_data_Filtered_show[i].date.ToString("yyyy-MM-dd HH:mm:ss"));
                    cell.CellStyle = timeStyle;
                    // Each selected series takes two columns: its value at 2j+1 and its unit at
                    // 2j+2. With datalist {3, 5}, columns 1–2 hold info[2] and units[2], and
                    // columns 3–4 hold info[4] and units[4].
                    for (int j = 0; j < datalist.Count; j++)
                    {
                        ICell cell1 = row.CreateCell(2 * j + 1);
                        // datalist entries are 1-based, so the -1 turns series number 3 into array
                        // index 2. An entry of 0 or one past the array length throws.
                        cell1.SetCellValue(ls_data_Filtered_show[i].info[datalist[j] - 1]);//-1主要是下标从0开始
                        cell1.CellStyle = contentStyle;
                        ICell cell2 = row.CreateCell(2 * j + 2);
                        cell2.SetCellValue(ls_data_Filtered_show[i].units[datalist[j] - 1]);//-1主要是下标从0开始
                        cell2.CellStyle = timeStyle;
                    }
                }
                //首行表头生成
                IRow rowheader = sheet2.CreateRow(0);
                // 20 * 30 twips gives a 30-point header row.
                rowheader.Height = 20 * 30;
                ICell cellh = rowheader.CreateCell(0);
                cellh.SetCellValue("Time");
                cellh.CellStyle = cellheader;
                for (int i = 0; i < datalist.Count; i++)
                {
                    // Each series name is merged over its value and unit columns, so the header
                    // lines up with the data pairs written above.
                    CellRangeAddress region0 = new CellRangeAddress(0, 0, i * 2 + 1, i * 2 + 2);
                    sheet2.AddMergedRegion(region0);
                    ICell cell = rowheader.CreateCell(2 * i + 1);
                    // The header label comes from Y_axis_withoutUnit_labels, using the same
                    // 1-based-to-index step as the data cells.
                    cell.SetCellValue(Y_axis_withoutUnit_labels[datalist[i] - 1]);//-1主要是下标从0开始
                    cell.CellStyle = cellheader;
                    cell = rowheader.CreateCell(2 * i + 2);
                    cell.CellStyle = cellheader;
                }
                //设置单元格的宽度
                sheet2.SetColumnWidth(0, 5140);
            }
            
            #endregion

            //标签定在第一张表
            sheet1.IsActive = true;
            //写入Excel
            try
            {
                // File.Create overwrites an existing file of the same name. An open or locked
                // target makes it throw, and that is reported as "Save failed".
                using (FileStream fileo = File.Create(excelName))
                {
                    // The workbook is serialized into the stream while the using block keeps the
                    // file open. Leaving the block closes the stream.
                    hssfworkbook.Write(fileo);
                    fileo.Position = 0;
                    fileo.Flush();
                    hssfworkbook.Close();
                }
                // Any exception from creating or writing the file falls to the catch block, and
                // the user sees only a message box with no detail.
                MessageBox.Show("Save successfully");
            }
            catch
            {
                MessageBox.Show("Save failed");
            }
        }
        #endregion

        /// <summary>
        /// Converts between millimetres and inches with 25.4 mm per inch. flag true divides (mm to
        /// inch, e.g. 50.8 becomes 2), and false multiplies (inch to mm).
        /// </summary>
        double convertMMAndInch(double data, bool flag) {
            if (flag) {
                return data / 25.4;
            }else{
                return data*25.4;
            }
        }

        /// <summary>
        /// Converts between m/s and ft/s with the factor 3.28. flag true multiplies (2 m/s becomes
        /// 6.56 ft/s), and false divides, so a round trip returns the starting value apart from
        /// floating-point error.
        /// </summary>
        double convertM_sAndFt_s(double data, bool flag)
        {
            if (flag)
            {
                return data * 3.28;
            }
            else
            {
                return data / 3.28;
            }
        }

        /// <summary>
        /// A click on a cell in column index 2 starts editing at once, so the user needs no second
        /// click. Header clicks have a RowIndex of -1 and are excluded.
        /// </summary>
        private void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2&&e.RowIndex>=0)
            {
                DataGridView dgv = sender as DataGridView;
                DataGridViewCell cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dgv.CurrentCell = cell;
                // Passing true to BeginEdit selects the cell's whole content, so typing replaces
                // it.
                dgv.BeginEdit(true);
            }
        }

        private void Form1_Layout(object sender, LayoutEventArgs e)
        {
        }
        //测量参数点击--公制转英尺
        private void btn_measure_transfer_Click(object sender, EventArgs e)
        {
            // The label text serves as the unit state. Only the exact strings "Metric" and
            // "British" are recognized, and any other text makes the click do nothing.
            if (lb_measure.Text == "Metric")
            {
                //变为英尺制
                lb_measure.Text = "British";
                t_measure_unit_4.Text = "ft/s";
                btn_measure_transfer.Text = "▼";
                //数据改变
                try
                {
                    // Only a value that its Leave handler parsed successfully is converted. The
                    // conversion works on the stored double rather than the displayed text, so
                    // repeated toggles do not compound rounding from the display format.
                    if (isChange_measure_value_4)
                    {
                        x_measure_value_4 = convertM_sAndFt_s(x_measure_value_4, true);
                        // "#0.###" shows up to three decimals and always at least one integer
                        // digit. For example, 6.56 shows as "6.56" and 0.5 as "0.5".
                        t_measure_value_4.Text = x_measure_value_4.ToString("#0.###");
                    }
                }
                catch
                {
                }
            }
            else if (lb_measure.Text == "British")
            {
                //变为公制制
                lb_measure.Text = "Metric";
                // The reverse branch divides by the same factor. A stored 6.56 ft/s returns to 2
                // m/s.
                t_measure_unit_4.Text = "m/s";
                btn_measure_transfer.Text = "▲";
                //数据改变
                try
                {
                    if (isChange_measure_value_4)
                    {
                        x_measure_value_4 = convertM_sAndFt_s(x_measure_value_4, false);
                        t_measure_value_4.Text = x_measure_value_4.ToString("#0.###");
                    }
                }
                catch
                {
                }
            }
        }

        //设定参数点击--公制转英尺
        private void btn_setting_transfer_Click(object sender, EventArgs e)
        {
            // Fields 1, 2 and 8 switch between mm and inch, and field 5 switches between m/s and
            // ft/s. Each field converts in its own try block, so one field's outcome does not stop
            // the others.
            if (lb_setting.Text == "Metric")
            {
                //变为英尺制
                lb_setting.Text = "British";
                // The unit boxes change even for fields whose value is not flagged, in which case
                // their numbers are left as typed.
                tb_paramSetting_unit_1.Text = "inch";
                tb_paramSetting_unit_2.Text = "inch";
                tb_paramSetting_unit_5.Text = "ft/s";
                tb_paramSetting_unit_8.Text = "inch";
                btn_setting_transfer.Text = "▼";
                //数据改变
                try
                {
                    if (isChange_paramSetting_value_1)
                    {
                        // With 25.4 stored in mm, the inch value becomes 1 and the box shows "1".
                        x_paramSetting_value_1 = convertMMAndInch(x_paramSetting_value_1, true);
                        tb_paramSetting_value_1.Text = x_paramSetting_value_1.ToString("#0.###");
                    }
                }
                catch
                {
                }
                try
                {
                    if (isChange_paramSetting_value_2)
                    {
                        x_paramSetting_value_2 = convertMMAndInch(x_paramSetting_value_2, true);
                        tb_paramSetting_value_2.Text = x_paramSetting_value_2.ToString("#0.###");
                    }
                }
                catch
                {
                }
                try
                {
                    if (isChange_paramSetting_value_5)
                    {
                        x_paramSetting_value_5 = convertM_sAndFt_s(x_paramSetting_value_5, true);
                        tb_paramSetting_value_5.Text = x_paramSetting_value_5.ToString("#0.###");
                    }
                }
                catch
                {
                }
                try
                {
                    if (isChange_paramSetting_value_8)
                    {
                        x_paramSetting_value_8 = convertMMAndInch(x_paramSetting_value_8, true);
                        tb_paramSetting_value_8.Text = x_paramSetting_value_8.ToString("#0.###");
                    }
                }
                catch
                {
                }
            }
            else if (lb_setting.Text == "British")
            {
                //变为公制制
                lb_setting.Text = "Metric";
                // This mirrors the branch above: the units go back to mm and m/s, and the flagged
                // values are converted back with flag false.
                tb_paramSetting_unit_1.Text = "mm";
                tb_paramSetting_unit_2.Text = "mm";
                tb_paramSetting_unit_5.Text = "m/s";
                tb_paramSetting_unit_8.Text = "mm";
                btn_setting_transfer.Text = "▲";
                //数据改变
                try
                {
                    if (isChange_paramSetting_value_1)
                    {
                        // A stored 1 inch returns to 25.4 mm.
                        x_paramSetting_value_1 = convertMMAndInch(x_paramSetting_value_1, false);
                        tb_paramSetting_value_1.Text = x_paramSetting_value_1.ToString("#0.###");
                    }
                }
                catch
                {
                }
                try
                {
                    if (isChange_paramSetting_value_2)
                    {
                        x_paramSetting_value_2 = convertMMAndInch(x_paramSetting_value_2, false);
                        tb_paramSetting_value_2.Text = x_paramSetting_value_2.ToString("#0.###");
                    }
                }
                catch
                {
                }
                try
                {
                    if (isChange_paramSetting_value_5)
                    {
                        x_paramSetting_value_5 = convertM_sAndFt_s(x_paramSetting_value_5, false);
                        tb_paramSetting_value_5.Text = x_paramSetting_value_5.ToString("#0.###");
                    }
                }
                catch
                {
                }
                try
                {
                    if (isChange_paramSetting_value_8)
                    {
                        x_paramSetting_value_8 = convertMMAndInch(x_paramSetting_value_8, false);
                        tb_paramSetting_value_8.Text = x_paramSetting_value_8.ToString("#0.###");
                    }
                }
                catch
                {
                }
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Hides the chart's built-in context menu entries whose Tag is "print", "copy" or
        /// "save_as", or an empty string. Items with a null Tag do not equal "" and stay visible.
        /// </summary>
        private void zedGraphControl1_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // The foreach casts each item to ToolStripMenuItem as it goes.
            foreach (ToolStripMenuItem menuItem in menuStrip.Items)
            {
                if ((string)menuItem.Tag == "print" || (string)menuItem.Tag == "copy" || (string)menuItem.Tag == "save_as" || (string)menuItem.Tag == "")
                {
                    menuItem.Visible = false;
                }
            }
        }

        //检索物理数据库
        public DataTable getFlowRecords(string tableName, double tb_1_min, double tb_2_min, double tb_3_min, double tb_4_min, double tb_5_min, double tb_6_min, double tb_7_min, double tb_8_min, double tb_9_min, double tb_10_min, double tb_1_max, double tb_2_max, double tb_3_max, double tb_4_max, double tb_5_max, double tb_6_max, double tb_7_max, double tb_8_max, double tb_9_max, double tb_10_max)
        {
            // The connection string is read from the "ConnStr" entry of the application config.
            // SqlDataAdapter.Fill opens the connection if it is closed and closes it again
            // afterwards.
            SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnStr"].ConnectionString);
            SqlCommand cmd = conn.CreateCommand();
            // Only the table name is concatenated, with every "]" doubled so the name stays inside
            // the bracket quoting. All filter values are passed as parameters. BETWEEN includes
            // both ends, and a min above its max returns no rows for that column.
            string sql = String.Concat("select * from [" + tableName.Replace("]", "]]") + "]", " where (Time between @startTime and @endTime)"
                + " and (Flow_rate between @textbox_1_min and  @textbox_1_max)"
                + " and (Flow_velocity between @textbox_2_min and  @textbox_2_max)"
                + " and (Net_totalizer between @textbox_3_min and  @textbox_3_max)"
                + " and (Positive_totalizer between @textbox_4_min and  @textbox_4_max)"
                + " and (Negative_totalizer between @textbox_5_min and  @textbox_5_max)"
                + " and (Energy_rate between @textbox_6_min and  @textbox_6_max)"
                + " and (Heat_total between @textbox_7_min and  @textbox_7_max)"
                + " and (Cool_total between @textbox_8_min and  @textbox_8_max)"
                + " and (CH1_temperature between @textbox_9_min and  @textbox_9_max)"
                + " and (CH2_temperature between @textbox_10_min and  @textbox_10_max)" + " order by Time");

            cmd.CommandText = sql;
            // Both ends of the time window come from the form's date pickers as "yyyyMMdd
            // HH:mm:ss" strings rather than as DateTime parameters.
            cmd.Parameters.AddWithValue("@startTime", dtp_startTime.Value.ToString("yyyyMMdd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@endTime", dtp_endTime.Value.ToString("yyyyMMdd HH:mm:ss"));
            // Each @textbox_N pair bounds one column in the order of the WHERE clause: 1 is
            // Flow_rate, 2 Flow_velocity, and so on to 10, which is CH2_temperature.
            cmd.Parameters.AddWithValue("@textbox_1_min", tb_1_min);
            cmd.Parameters.AddWithValue("@textbox_2_min", tb_2_min);
            cmd.Parameters.AddWithValue("@textbox_3_min", tb_3_min);
            cmd.Parameters.AddWithValue("@textbox_4_min", tb_4_min);
            cmd.Parameters.AddWithValue("@textbox_5_min", tb_5_min);
            cmd.Parameters.AddWithValue("@textbox_6_min", tb_6_min);
            cmd.Parameters.AddWithValue("@textbox_7_min", tb_7_min);
            cmd.Parameters.AddWithValue("@textbox_8_min", tb_8_min);
            cmd.Parameters.AddWithValue("@textbox_9_min", tb_9_min);
            cmd.Parameters.AddWithValue("@textbox_10_min", tb_10_min);

            cmd.Parameters.AddWithValue("@textbox_1_max", tb_1_max);
            cmd.Parameters.AddWithValue("@textbox_2_max", tb_2_max);
            cmd.Parameters.AddWithValue("@textbox_3_max", tb_3_max);
            cmd.Parameters.AddWithValue("@textbox_4_max", tb_4_max);
            cmd.Parameters.AddWithValue("@textbox_5_max", tb_5_max);
            cmd.Parameters.AddWithValue("@textbox_6_max", tb_6_max);
            cmd.Parameters.AddWithValue("@textbox_7_max", tb_7_max);
            cmd.Parameters.AddWithValue("@textbox_8_max", tb_8_max);
            cmd.Parameters.AddWithValue("@textbox_9_max", tb_9_max);
            cmd.Parameters.AddWithValue("@textbox_10_max", tb_10_max);

            DataTable dt = new DataTable();
            // The adapter runs the command built above and fills the table with the matched rows,
            // sorted by Time.
            SqlDataAdapter data = new SqlDataAdapter(cmd);
            data.Fill(dt);//物理数据库取得的数据
            return dt;
        }
        /// <summary>
        /// Normalizes a percentage on leaving the box: the text before the first "%" is parsed with
        /// the invariant culture, rounded to one decimal and given its "%" back. For example,
        /// "12.34%" becomes "12.3%".
        /// </summary>
        private void t_measure_value_5_Leave(object sender, EventArgs e)
        {
            TextBox text = (TextBox)sender;
            // Only the trimmed copy is checked and rewritten, and text without "%" is left
            // untouched, spaces included.
            string str = text.Text.Trim();
            //判断非空
            if (str != "")
            {
                try
                {
                    //判断%号判断是否加上%
                    if (str.Contains("%"))
                    {
                        // Anything after the first "%" is discarded, so "5%abc" becomes "5%".
                        int index = str.IndexOf("%");
                        //清除%的同时转为数字
                        str = str.Substring(0, index);
                        // If the part before "%" is not a number, the exception is swallowed and
                        // the box keeps its original text.
                        text.Text = Convert.ToDouble(str, CultureInfo.InvariantCulture).ToString("#0.#") + "%";
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// The Leave handlers for fields 1, 2, 5 and 8 and for measure field 4 all follow one
        /// pattern. They set the change flag, parse the box with the invariant culture (so "." is
        /// the decimal point), and clear the flag if parsing fails.
        /// </summary>
        private void tb_paramSetting_value_1_Leave(object sender, EventArgs e)
        {
            // The flag is set before parsing and is cleared only on failure. The unit buttons
            // convert only values that have just been parsed successfully.
            isChange_paramSetting_value_1 = true;
            try
            {
                // Empty or non-numeric text, such as "abc", throws here. In that case the x_ field
                // keeps its previous value, and the flag stops the unit button from converting it.
                x_paramSetting_value_1 = Convert.ToDouble(tb_paramSetting_value_1.Text, CultureInfo.InvariantCulture);
            }
            catch
            {
                // With the flag cleared, the next unit toggle changes only the unit label for this
                // field, not its number.
                isChange_paramSetting_value_1 = false;
            }
        }

        /// <summary>
        /// Same pattern for field 2, which also switches between mm and inch.
        /// </summary>
        private void tb_paramSetting_value_2_Leave(object sender, EventArgs e)
        {
            isChange_paramSetting_value_2 = true;//只要有更改就需要变化
            try
            {
                x_paramSetting_value_2 = Convert.ToDouble(tb_paramSetting_value_2.Text, CultureInfo.InvariantCulture);
            }
            catch
            {
                isChange_paramSetting_value_2 = false;
            }
        }
        
        /// <summary>
        /// Field 5 switches between m/s and ft/s, so its stored value feeds convertM_sAndFt_s
        /// rather than the millimetre converter.
        /// </summary>
        private void tb_paramSetting_value_5_Leave(object sender, EventArgs e)
        {
            isChange_paramSetting_value_5 = true;
            try
            {
                x_paramSetting_value_5 = Convert.ToDouble(tb_paramSetting_value_5.Text, CultureInfo.InvariantCulture);
            }
            catch
            {
                isChange_paramSetting_value_5 = false;
            }
        }

        /// <summary>
        /// Same pattern for field 8, the last of the mm/inch fields.
        /// </summary>
        private void tb_paramSetting_value_8_Leave(object sender, EventArgs e)
        {
            isChange_paramSetting_value_8 = true;
            try
            {
                x_paramSetting_value_8 = Convert.ToDouble(tb_paramSetting_value_8.Text, CultureInfo.InvariantCulture);
            }
            catch
            {
                isChange_paramSetting_value_8 = false;
            }
        }

        /// <summary>
        /// This is the only measure field with a convertible value. The measure unit button reads
        /// x_measure_value_4 and its flag.
        /// </summary>
        private void t_measure_value_4_Leave(object sender, EventArgs e)
        {
            isChange_measure_value_4 = true;
            try
            {
                x_measure_value_4 = Convert.ToDouble(t_measure_value_4.Text, CultureInfo.InvariantCulture);
            }
            catch
            {
                isChange_measure_value_4 = false;
            }
        }

        /// <summary>
        /// Follows the standard Form disposal pattern: the designer component container is disposed
        /// only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in both cases so the form's own window resources are released.
            base.Dispose(disposing);
        }
    }
}
