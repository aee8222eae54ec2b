/*
 * Exercises the form's spreadsheet export end to end. Each test builds a fresh window through
 * FormFixture and drives it as a user would. It then writes a workbook to the temp folder and
 * reads it back with NPOI's WorkbookFactory to check sheet names and cell contents. The report
 * tests go through ExportReport after a Query. The large-table test calls the two format-specific
 * writers directly with a generated table.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using Xunit;

namespace DataAnalysis.Tests
{
    public class ExportTests : FormFixture, IClassFixture<SqlServerStandIn>
    {
        /// <summary>
        /// Deleting any earlier file first means a failed export cannot pass by reading a stale
        /// workbook. ExportReport is expected to raise exactly one message box, which
        /// CloseMessageBoxes dismisses. WorkbookFactory picks the .xls or .xlsx reader from the
        /// file contents, so the same checks serve both formats.
        /// </summary>
        private IWorkbook Export(string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), "report_test" + extension);
            File.Delete(path);
            Assert.Equal(1, CloseMessageBoxes(() => form.ExportReport(path)));
            using (FileStream file = File.OpenRead(path))
            {
                return WorkbookFactory.Create(file);
            }
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        public void ReportHoldsInfoParameterTablesGraphAndTheShownData(string extension)
        {
            Query();
            // Column 2 of the first info row is the editable Value column; its text is expected in
            // row 2, column 2 of the report sheet.
            Find<DataGridView>("dgv_info").Rows[0].Cells[2].Value = "R-001";
            Type("t_measure_value_4", "2");
            // Converting 2 m/s to British units gives 6.56 ft/s, so row 8 of the report shows that
            // the panel is copied as it is currently displayed, units included.
            Find<Button>("btn_measure_transfer").PerformClick();

            IWorkbook workbook = Export(extension);

            ISheet report = workbook.GetSheet("Data analysis report");
            Assert.Equal("Ultrasonic flow meter test report", report.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("Report No.", report.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("R-001", report.GetRow(2).GetCell(2).StringCellValue);
            Assert.Equal("Measurement parameters", report.GetRow(6).GetCell(0).StringCellValue);
            Assert.Equal("Setting parameters", report.GetRow(6).GetCell(5).StringCellValue);
            Assert.Equal(new[] { "Flow velocity", "6.56", "ft/s" }, new[] { 0, 2, 3 }.Select(c => report.GetRow(8).GetCell(c).StringCellValue));
            Assert.NotEmpty(workbook.GetAllPictures());

            ISheet data = workbook.GetSheet("Analysis report data");
            // Each shown measurement takes two columns, value then unit. That is why CH1
            // temperature starts at column 3 and the units sit in columns 2 and 4.
            Assert.Equal(new[] { "Time", "Flow rate", "CH1 temperature" }, new[] { 0, 1, 3 }.Select(c => data.GetRow(0).GetCell(c).StringCellValue));
            IRow first = data.GetRow(1);
            Assert.Equal("2026-03-01 01:00:00", first.GetCell(0).StringCellValue);
            Assert.Equal(20, first.GetCell(1).NumericCellValue);
            Assert.Equal("m³/h", first.GetCell(2).StringCellValue);
            Assert.Equal(59, first.GetCell(3).NumericCellValue);
            Assert.Equal("°C", first.GetCell(4).StringCellValue);
            // LastRowNum is zero-based, so 2 means the header plus two data rows remain after the
            // query.
            Assert.Equal(2, data.LastRowNum);
        }

        // Past the format's cell style limit when every cell gets styles of its own.
        [Theory]
        [InlineData(".xls", 3, 700)]
        [InlineData(".xlsx", 40, 820)]
        public void LargeTableIsExported(string extension, int columns, int rows)
        {
            // Every cell of row i holds i as text, so the last row is recognised by the value rows
            // - 1. The table has 3 × 700 = 2,100 cells for .xls and 40 × 820 = 32,800 for .xlsx.
            DataTable table = new DataTable();
            for (int k = 0; k < columns; k++)
            {
                table.Columns.Add("Column " + k);
            }
            for (int i = 0; i < rows; i++)
            {
                table.Rows.Add(Enumerable.Repeat(i.ToString(), columns).ToArray());
            }
            string path = Path.Combine(Path.GetTempPath(), "large_test" + extension);
            File.Delete(path);
            string[,] info = new string[3, 3];
            DataTable[] tables = new DataTable[] { table };
            string[] names = new string[] { "Measurement parameters" };
            // The table is placed from row 7; for .xls the final assert therefore expects "699" in
            // row 707, column 3.
            Point[] location = new Point[] { new Point(7, 0) };
            if (extension == ".xls")
            {
                // Only the written file is checked here, so the number of message boxes closed is
                // ignored.
                CloseMessageBoxes(() => form.Export_ForUp03(path, tables, names, location, 1, null, info, new List<int>()));
            }
            else
            {
                CloseMessageBoxes(() => form.Export_ForUp07(path, tables, names, location, 1, null, info, new List<int>()));
            }

            using (FileStream file = File.OpenRead(path))
            {
                Assert.Equal((rows - 1).ToString(), WorkbookFactory.Create(file).GetSheetAt(0).GetRow(7 + rows).GetCell(columns).StringCellValue);
            }
        }

        [Fact]
        public void ReportHasNoDataSheetWhenNoMeasurementIsShown()
        {
            Query();
            // Column 3 is the Show check box. Clearing every one leaves no measurement for a data
            // sheet, so only the report sheet should be written.
            foreach (DataGridViewRow row in Find<DataGridView>("dgv_range").Rows)
            {
                row.Cells[3].Value = false;
            }

            IWorkbook workbook = Export(".xlsx");

            Assert.Equal(1, workbook.NumberOfSheets);
        }
    }
}
