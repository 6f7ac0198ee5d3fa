/*
 * Plain data holders the chart reads: ChartData is one plotted point with an Index for selection,
 * and ChartTitle is one legend entry whose colour also colours its curve.
 */
using System;
using System.Drawing;

namespace DalbeTec.WinformChar
{
    /// <summary>
    /// 曲线数据
    /// </summary>
    public class ChartData
    {
        public double X { get; set; }
        public double Y { get; set; }
        /// <summary>
        /// 节点序号，与所选择节点索引比较
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Index stays 0 here, so points share index 0 unless it is set.
        /// </summary>
        public ChartData(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
        public ChartData()
        { 
        }
    }
    /// <summary>
    /// 标题
    /// </summary>
    public class ChartTitle
    {
        public String Title { get; set; }
        public System.Drawing.Color Color { get; set; }
        public ChartTitle(string title, Color color)
        {
            this.Title = title;
            this.Color = color;
        }
        /// <summary>
        /// Color stays Color.Empty, which the chart draws without a swatch.
        /// </summary>
        public ChartTitle()
        { 
        
        }
    }
}
