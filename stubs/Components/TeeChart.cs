// 替身：Steema TeeChart 的 FastLine 序列（只有本程序调用的成员：标记的显示与样式、线宽）
namespace Steema.TeeChart.Styles
{
    public enum MarksStyles
    {
        /// <summary>
        /// Only Value and Label exist here; TeeChart's MarksStyles has further styles, such as
        /// Percent and LabelValue.
        /// </summary>
        Value,
        Label
    }

    public class SeriesMarks
    {
        public bool Visible = true;
        public MarksStyles Style = MarksStyles.Label;
    }

    public class ChartPen
    {
        public int Width = 1;
    }

    public class FastLine
    {
        public SeriesMarks Marks = new SeriesMarks();
        public ChartPen LinePen = new ChartPen();
    }
}
