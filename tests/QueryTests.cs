/*
 * Runs the form's query against the rows loaded by SqlServerStandIn and checks the result. The
 * 01:00 and 02:00 rows must come back in time order, though they were inserted the other way
 * round. A bad table name or a non-numeric range cell must each raise exactly one message box and
 * leave no rows shown.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataAnalysis.Tests
{
    public class QueryTests : FormFixture, IClassFixture<SqlServerStandIn>
    {
        [Fact]
        public void QueryKeepsTheRowsInRangeInTimeOrderAndDrawsTheShownMeasurements()
        {
            Query();

            Assert.Equal(new[] { "01:00", "02:00" }, form.ls_data_Filtered_show.Select(p => p.date.ToString("HH:mm")));
            Assert.Equal(new double[] { 20, 0.7, 200, 215, 15, 6, 210, 21, 59, 39 }, form.ls_data_Filtered_show[0].info);
            Assert.Equal("m/s", form.ls_data_Filtered_show[0].units[1]);
            var curves = Find<ZedGraph.ZedGraphControl>("zedGraphControl1").GraphPane.CurveList;
            Assert.Equal(new[] { "Flow rate", "CH1 temperature" }, curves.Select(c => c.Label.Text));
            // 59 and 58 are the ninth stored value of the 01:00 and 02:00 rows, so the second
            // curve's points follow the rows' time order.
            Assert.Equal(new double[] { 59, 58 }, Enumerable.Range(0, 2).Select(i => curves[1].Points[i].Y));
        }

        [Fact]
        public void AFailedQueryShowsItsMessageAndTheWindowGoesOn()
        {
            Find<TextBox>("tb_tableName").Text = "NoSuchTable";
            Assert.Equal(1, CloseMessageBoxes(Query));
            Assert.Empty(form.ls_data_Filtered_show);

            Find<TextBox>("tb_tableName").Text = "FlowRecord";
            Find<DataGridView>("dgv_range").Rows[3].Cells[1].Value = "low";
            Assert.Equal(1, CloseMessageBoxes(Query));
            Assert.Empty(form.ls_data_Filtered_show);
        }
    }
}
