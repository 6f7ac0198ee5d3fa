namespace DalbeTec
{
    /// <summary>
    /// 钢绞线摆放调整的类型
    ///</summary>
    public enum EditType
    {
        Delete,//删除
        MoveTranslation,//平移
        MoveRotation,//旋转
        MoveMirror,//镜面反射
        ReplicateTranslation,//复合平移
        ReplicateRotation ,//复合旋转
        ReplicateMirror ,//复合镜面反射
        /// <summary>
        /// None marks that no edit operation is active.
        /// </summary>
        None
    }
    /// <summary>
    /// 里正多边形和外正多边形选项
    /// </summary>
    public enum InscribedOrCircumscribed
    {
        Inscribed,//内正
        Circumscribed,//外正
    }
    /// <summary>
    /// 规则布置单边参数
    /// </summary>
    public class RegularPatternBarSide
    {
        /// <summary>
        /// 钢绞线数量
        /// </summary>
        public int NumOfBars
        {
            get { return _NumOfBars; }
            set { _NumOfBars = value; }
        }
        /// <summary>
        /// 钢绞线半径
        /// </summary>
        public float BarRadius
        {
            get { return _BarRadius; }
            set { _BarRadius = value; }
        }
        private int _NumOfBars = 5;
        private float _BarRadius = 1f;
        /// <summary>
        /// 规则布置单边参数
        /// </summary>
        /// <param name="numOfBars">钢绞线数量</param>
        /// <param name="barRadius">钢绞线半径</param>
        public RegularPatternBarSide(int numOfBars, float barRadius)
        {
            this._NumOfBars = numOfBars;
            this._BarRadius = barRadius;
        }
        /// <summary>
        /// 规则布置单边参数
        /// </summary>
        public RegularPatternBarSide()
        {

        }
    }
    public enum CurrentTool
    {
        FreedomTool,
        DrawTool,
        SelectTool,
        None
    }
    /// <summary>
    /// 线条类型
    /// </summary>
    public enum LineStyle
    {
        Straight,
        Arc
    }
    /// <summary>
    /// 形状顶点类型
    /// </summary>
    public enum PointStyle
    {
        Circle,
        Rectangle,
        Diamand,
        RegularPolygon
    }
    public enum ESnapObject
    {
        Shapes,
        Grid,
        ShapesAndGrid,
        None
    }


    /// <summary>
    /// 矩形的4个顶点
    /// </summary>
    public enum RectVertex
    {
        Vertex1,
        Vertex2,
        Vertex3,
        Vertex4
    }
}
