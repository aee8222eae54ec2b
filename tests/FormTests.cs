/*
 * Opens a real Form1 and drives it through its own controls and protected event methods. The
 * shared fixture is used by tests of the unit conversion panels, percent formatting, one-click
 * grid editing and the graph's context menu. xUnit builds a new test class instance per test, so
 * each test gets a fresh window that Dispose closes and disposes. Controls are looked up by their
 * designer names, so renaming one in the designer breaks these tests. Parallel runs are disabled
 * because every test shows a window, and message box handling scans all open forms of the process.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using 数据分析处理软件;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAnalysis.Tests
{
    /// <summary>Builds the window as Program.Main does and acts on it as a user would.</summary>
    public abstract class FormFixture : IDisposable
    {
        protected readonly Form1 form = new Form1();

        /// <summary>
        /// Showing the form and pumping pending messages creates control handles and runs layout
        /// before any test touches the controls.
        /// </summary>
        protected FormFixture()
        {
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        protected T Find<T>(string name) where T : Control
        {
            // Searches nested containers too; Single throws if the name matches no control or more
            // than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        // Raises a control's event the way WinForms does, through its protected On... method.
        protected static void Raise(object control, string method, EventArgs args)
        {
            // GetMethod matches the exact runtime type of args, so MouseEventArgs finds
            // OnMouseDown(MouseEventArgs). A mismatch returns null, and the Invoke call then
            // throws.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        protected void Type(string name, string text)
        {
            TextBox box = Find<TextBox>(name);
            box.Text = text;
            // Setting Text alone does not run the form's Leave handlers that reformat or store the
            // value, so the loss of focus is raised explicitly.
            Raise(box, "OnLeave", EventArgs.Empty);
        }

        // Sets the query to 01:00 to 04:00 of the stand-in's day with Flow rate at most 50 and only
        // Flow rate and CH1 temperature shown, then clicks Query.
        protected void Query()
        {
            Find<DateTimePicker>("dtp_startTime").Value = new DateTime(2026, 3, 1, 1, 0, 0);
            Find<DateTimePicker>("dtp_endTime").Value = new DateTime(2026, 3, 1, 4, 0, 0);
            DataGridView range = Find<DataGridView>("dgv_range");
            range.Rows[0].Cells[2].Value = "50";
            // Assumes the range grid has at least ten rows; any row other than 0 and 8 gets its
            // Show box cleared.
            for (int k = 0; k < 10; k++)
            {
                range.Rows[k].Cells[3].Value = k == 0 || k == 8;
            }
            Find<Button>("btn_query").PerformClick();
        }

        // Runs action and closes every message box that it opens; returns how many it closed.
        protected static int CloseMessageBoxes(Action action)
        {
            int closed = 0;
            // A WinForms Timer ticks on the UI thread, so it can still fire while action is
            // blocked inside a modal message loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The list is copied with ToList because closing a form removes it from OpenForms
                // during the loop. Any open form other than Form1 is closed and counted.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    box.Close();
                    closed++;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopping in finally keeps an action that throws from leaving the timer running
                // and closing windows in later tests.
                timer.Stop();
            }
            return closed;
        }
    }

    public class PanelTests : FormFixture
    {
        [Fact]
        public void MeasurementPanelSwitchesFlowVelocityBetweenMetricAndBritish()
        {
            // The value 2 m/s switches to 6.56 ft/s and the label to British. A second click
            // restores the typed "2" and m/s rather than a rounded value.
            Type("t_measure_value_4", "2");
            Button transfer = Find<Button>("btn_measure_transfer");

            transfer.PerformClick();
            Assert.Equal("6.56", Find<TextBox>("t_measure_value_4").Text);
            Assert.Equal("ft/s", Find<TextBox>("t_measure_unit_4").Text);
            Assert.Equal("British", Find<Label>("lb_measure").Text);

            transfer.PerformClick();
            Assert.Equal("2", Find<TextBox>("t_measure_value_4").Text);
            Assert.Equal("m/s", Find<TextBox>("t_measure_unit_4").Text);
        }

        [Fact]
        public void SettingPanelConvertsParsedFieldsAndKeepsTheTextOfOthers()
        {
            // 100 mm becomes 3.937 inch. The unparsable "thick" keeps its text while its unit
            // still switches to inch. 2 m/s becomes 6.56 ft/s.
            Type("tb_paramSetting_value_1", "100");
            Type("tb_paramSetting_value_2", "thick");
            Type("tb_paramSetting_value_5", "2");
            Button transfer = Find<Button>("btn_setting_transfer");

            transfer.PerformClick();
            Assert.Equal("3.937", Find<TextBox>("tb_paramSetting_value_1").Text);
            Assert.Equal("inch", Find<TextBox>("tb_paramSetting_unit_1").Text);
            Assert.Equal("thick", Find<TextBox>("tb_paramSetting_value_2").Text);
            Assert.Equal("inch", Find<TextBox>("tb_paramSetting_unit_2").Text);
            Assert.Equal("6.56", Find<TextBox>("tb_paramSetting_value_5").Text);
            Assert.Equal("ft/s", Find<TextBox>("tb_paramSetting_unit_5").Text);

            transfer.PerformClick();
            Assert.Equal("100", Find<TextBox>("tb_paramSetting_value_1").Text);
            Assert.Equal("mm", Find<TextBox>("tb_paramSetting_unit_8").Text);
        }

        [Fact]
        public void PercentFieldKeepsOneDecimalOnlyWhenItHasAPercentSign()
        {
            // With a percent sign the value is cut to one decimal, so 12.34% becomes 12.3%.
            // Without the sign, the text is left as typed.
            Type("t_measure_value_5", "12.34%");
            Assert.Equal("12.3%", Find<TextBox>("t_measure_value_5").Text);

            Type("t_measure_value_5", "12.34");
            Assert.Equal("12.34", Find<TextBox>("t_measure_value_5").Text);
        }

        [Fact]
        public void OneClickEditsOnlyColumnTwoOfABodyRow()
        {
            DataGridView grid = Find<DataGridView>("dgv_range");

            // Column 0 is read-only, column 1 does not start editing on a single click, and row -1
            // is the header. Only column 2 of a body row should enter edit mode.
            Click(grid, 0, 1);
            Assert.False(grid.IsCurrentCellInEditMode);
            Click(grid, 1, 1);
            Assert.False(grid.IsCurrentCellInEditMode);
            Click(grid, 2, -1);
            Assert.False(grid.IsCurrentCellInEditMode);

            Click(grid, 2, 1);
            Assert.True(grid.IsCurrentCellInEditMode);
            Assert.Equal(2, grid.CurrentCell.ColumnIndex);
            Assert.Equal(1, grid.CurrentCell.RowIndex);
        }

        // A mouse press and release in the middle of a cell, or of a column header with row -1.
        private static void Click(DataGridView grid, int column, int row)
        {
            // Row -1 yields the column header's rectangle. The centre point is used so the grid's
            // hit test lands inside the intended cell.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Raise(grid, "OnMouseDown", args);
            Raise(grid, "OnMouseUp", args);
            Raise(grid, "OnMouseClick", args);
            // Pumps queued messages so the grid state has settled before the test reads it.
            Application.DoEvents();
        }

        [Fact]
        public void GraphMenuHidesPrintCopyAndSaveAs()
        {
            ContextMenuStrip menu = Find<ZedGraph.ZedGraphControl>("zedGraphControl1").ContextMenuStrip;
            // Raising Opening makes ZedGraph build its menu items and fire ContextMenuBuilder,
            // which Form1 handles.
            Raise(menu, "OnOpening", new System.ComponentModel.CancelEventArgs());

            ToolStripItem[] items = menu.Items.Cast<ToolStripItem>().ToArray();
            foreach (string tag in new[] { "print", "copy", "save_as" })
            {
                // Items are found by the tag ZedGraph gives them; each tagged item must be hidden
                // while at least one other item stays available.
                Assert.False(items.Single(i => (string)i.Tag == tag).Available);
            }
            Assert.Contains(items, i => i.Available);
        }
    }
}
