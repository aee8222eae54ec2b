using System;
using System.Drawing;
using System.Windows.Forms;
using NPOI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using ZedGraph;
using System.Data.SQLite;


namespace 数据分析处理软件
{
    public partial class Form1 : Form
    {
        public static string[] Y_axis_withoutUnit_labels =new string[] {
                "Flow rate",
                "Flow velocity",
                "Net totalizer",
                "Positive totalizer",
                "Negative totalizer",
                "Energy rate",
                "Heat total",
                "Cool total",
                "CH1 temperature",
                "CH2 temperature"
            };
        /// <summary>
        /// Values 0 to 9 match the index order of Y_axis_withoutUnit_labels, so the two must be
        /// reordered together. DEFAULT_LINESTYLE (10) is one past the last label and indexing that
        /// array with it throws.
        /// </summary>
        public enum LineStyle
        {
            INSTANTANEOUS_FLOW = 0,                  //瞬时流量
            INSTANTANEOUS_FLOW_RATE = 1,              //瞬时流速
            NET_CUMULATIVE_FLOW = 2,                  //净累积量
            POSITIVE_CUMULATIVE_FLOW = 3,             //正累积量
            NEGATIVE_CUMULATIVE_FLOW = 4,             //负累积量
            INSTANTANEOUS_ENERGY = 5,                 //瞬时能量
            ACCUMULATED_HEAT = 6,                     //累积热量
            CUMULATIVE_COOLING_CAPACITY = 7,          //累积冷量
            CH1_TEMERATURE_VALUE = 8,                 // CH1 温度值
            CH2_TEMPERATURE_VALUE = 9,                // CH2 温度值
            DEFAULT_LINESTYLE = 10,           //默认
        }
        public struct SampleData_points
        {
            public DateTime date;
            public double[] info;
            public string[] units;
        };
        //线形参数 颜色、标题、最小值、最大值
        public struct YaxisStyleParam {
            public Color color;                  //线的颜色
            public string title;                 //线的图例
            public double scale_min;             //Y轴的最小值
            public double scale_max;             //Y轴的最大值
        }
        #region 跨线程控件回调 委托
        private delegate void setControlEnableHandler(Control control, bool status);
        private delegate void setDTPHandler(DateTimePicker dtp, DateTime dt);
        private delegate void setTextBoxHandler(TextBox tb, string content);
        #endregion
    }
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for OLE features such as the clipboard
        /// and the common file dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, otherwise it throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new Form1());
        }
    }
}
