/*
 * A floating, draggable panel with its own painted title and close button. It shows the properties
 * of the current CAD shape in a PropertyGrid. Setting Shape builds a ShapeProperties wrapper
 * chosen by the shape's type. For rectangles, regular polygons and irregular polygons it also
 * shows small scroll bars whose arrows step the selected vertex or side index. After each grid
 * edit the panel records a view on BuddyControl, pushes the change through DoRefresh, redraws, and
 * reapplies the read-only rules: Color is locked for material "Void", and the arc fields are
 * locked for straight polylines. Then it raises PropertyChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using DalbeTec.Data;
using DalbeTec.Shape;
using DalbeTec.Property;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace DalbeTec.UI
{
    /// 嵌入文件：PropertyGridControl.cs
    /// 功能：属性表
    /// 
    /// 版本：1
    /// 日期：2018年4月19日

    /// <summary>
    /// 属性表
    /// </summary>
    public class PropertyGridControl : UserControl
    {
        /// <summary>
        /// The shape being shown. It is stored even while the panel is hidden, and Reload builds
        /// its wrapper later.
        /// </summary>
        private CadShape _Shape;
        /// <summary>
        /// 属性改变委托
        /// </summary>
        public delegate void PropertyChangedEvent();
        /// <summary>
        /// 属性改变事件
        /// </summary>
        private PropertyChangedEvent l;

        private System.ComponentModel.IContainer components = null;
        public PropertyGrid propertyGrid1;
        private HScrollBar hScrollBar1;
        private HScrollBar hScrollBar2;

        /// <summary>
        /// ResizeRedraw makes the border, title and close button, which OnPaint places from the
        /// current width, redraw on every resize. Double buffering avoids flicker while the panel
        /// is dragged.
        /// </summary>
        public PropertyGridControl()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // Field initializers run before this body, so _ShapeProperties already holds the
            // default wrapper here. Subscribing the empty handler below means the delegate l is
            // non-null from construction on.
            _ShapeProperties.BuddyFrm = this;

            //为hScrollBar1添加值改变事件
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);

            //为hScrollBar2添加值改变事件
            this.hScrollBar2.ValueChanged += new System.EventHandler(this.hScrollBar2_ValueChanged);
            //PropertyChanged事件
            this.PropertyChanged += new PropertyGridControl.PropertyChangedEvent(this.PropertyGridControl_PropertyChanged);
        }

        
        private void PropertyGridControl_PropertyChanged()
        {
            
        }
        /// <summary>
        /// Only the getter is public: callers can change the dictionary's contents but cannot
        /// replace the dictionary.
        /// </summary>
        public Dictionary<string, List<string>> Materials
        {
            get { return _Materials; }
        }

        /// <summary>
        /// The setter swaps the wrapper without reapplying the read-only rules or refreshing the
        /// grid; that happens on the next edit, on a scroll of hScrollBar2, or on a Shape
        /// assignment.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get
            {
                return _ShapeProperties;
            }
            set
            {
                _ShapeProperties = value;
            }
        }

        /// <summary>
        /// 加载图形附属对话框
        /// </summary>
        private void AfterLoadShape()
        {
            // Same rules as ValueChanged. If there is no wrapper, only the rule step is skipped
            // and the grid is still refreshed.
            if (null != _ShapeProperties)
            {
                //材料类型为“Void”，设置对话框中的面层颜色属性此后不可编辑
                if (_ShapeProperties.MaterialName == "Void")
                {
                    // The rule is set explicitly in both branches, because the flag is stored on
                    // an attribute and keeps whatever value it was last given.
                    SetPropertyReadOnly(_ShapeProperties, "Color", true);
                }
                else
                {
                    //启用面层颜色属性
                    SetPropertyReadOnly(_ShapeProperties, "Color", false);
                }

                // Only irregular polygons have arc fields, so only their wrapper gets the
                // LineStyle rule.
                if (_ShapeProperties is IrregularPolygonProperties)
                {

                    IrregularPolygonProperties tempObj = _ShapeProperties as IrregularPolygonProperties;
                    if (tempObj.LineStyle == LineStyle.Straight)
                    {
                        //圆弧角度,圆弧旋转角度,逆时针圆弧标记，此后不可编辑
                        SetPropertyReadOnly(tempObj, "SweepAngle", true);
                        SetPropertyReadOnly(tempObj, "SweepDirection", true);
                        SetPropertyReadOnly(tempObj, "SmallOrLargeArc", true);
                    }
                    else
                    {
                        //设置如下属性可编辑
                        SetPropertyReadOnly(tempObj, "SweepAngle", false);
                        SetPropertyReadOnly(tempObj, "SweepDirection", false);
                        SetPropertyReadOnly(tempObj, "SmallOrLargeArc", false);
                    }
                }
            }

            //刷新对话框
            this.propertyGrid1.Refresh();
        }

        /// <summary>
        /// Setting a shape rebuilds the property object and resets the stepping scroll bars; while
        /// the panel is hidden only the shape is stored, so Reload is needed after showing it.
        /// </summary>
        public CadShape Shape
        {
            get
            {
                return _Shape;
            }
            set
            {
                //如果对话框处于隐藏状态则返回
                if (!this.Visible)
                {
                    // The shape is stored so that Reload can build its properties once shown.
                    _Shape = value;
                    return;
                }

                _Shape = value;

                //移动折线角点按钮设为不可视
                hScrollBar1.Visible = false;
                //移动折线边按钮设为不可视
                hScrollBar2.Visible = false;

                // A null shape clears the grid but keeps the previous wrapper in _ShapeProperties.
                if (null != _Shape)
                {
                    //判断图形的类别，切换到相应的对话框
                    switch (_Shape.Type)
                    {
                        case ShapeType.Circle:
                            _ShapeProperties = new CircleProperties(this, _Shape as CadCircle);
                            break;
                        case ShapeType.CircularPatternBarGroup:
                            _ShapeProperties = new CircularPatternBarProperties(this, _Shape as CadCircularPatternBar);
                            break;
                        case ShapeType.Ellipse:
                            _ShapeProperties = new EllipseProperties(this, _Shape as CadEllipse);
                            break;
                        case ShapeType.IrregularPolygon:
                            {
                                //移动折线角点按钮设为可视
                                hScrollBar1.Left = 256;
                                // The scroll bars sit at fixed pixel positions over the grid, and
                                // each shape type uses its own Top.
                                hScrollBar1.Top = 113;
                                hScrollBar1.Visible = true;

                                //移动折线边按钮设为可视
                                hScrollBar2.Left = 256;
                                hScrollBar2.Top = 165;
                                hScrollBar2.Visible = true;

                                _ShapeProperties = new IrregularPolygonProperties(this, _Shape as CadIrregularPolygon);
                                // lastValue1 is reset before Value, so the ValueChanged raised by
                                // resetting Value sees equal values and does not step the new
                                // shape's index. The same holds for lastValue2.
                                lastValue1 = 0;
                                hScrollBar1.Value = 0;
                                lastValue2 = 0;
                                hScrollBar2.Value = 0;
                                break;
                            }
                        case ShapeType.Point:
                            _ShapeProperties = new PointProperties(this, _Shape as CadPoint);
                            break;
                        case ShapeType.Rectangle:
                            {
                                //移动矩形角点按钮设为可视
                                hScrollBar1.Left = 256;
                                hScrollBar1.Top = 165;
                                hScrollBar1.Visible = true;

                                // Rectangles only use hScrollBar1; hScrollBar2 stays hidden from
                                // the reset above.
                                _ShapeProperties = new RectangleProperties(this, _Shape as CadRectangle);
                                lastValue1 = 0;
                                hScrollBar1.Value = 0;
                                break;
                            }
                        case ShapeType.RectangularPatternBarGroup:
                            _ShapeProperties = new RegularPatternBarProperties(this, _Shape as CadRectangularPatternBar);
                            break;
                        case ShapeType.RegularPolygon:
                            {
                                //移动正多边形角点按钮设为可视
                                hScrollBar1.Left = 256;
                                hScrollBar1.Top = 182;
                                hScrollBar1.Visible = true;

                                _ShapeProperties = new RegularPolygonProperties(this, _Shape as CadRegularPolygon);
                                lastValue1 = 0;
                                hScrollBar1.Value = 0;
                                break;
                            }
                        case ShapeType.Bar:
                            _ShapeProperties = new SingleBarProperties(this, _Shape as CadSingleBar);
                            break;
                        // Any other type falls back to CircleProperties; the "as" cast passes null
                        // when the shape is not a CadCircle.
                        default:
                            _ShapeProperties = new CircleProperties(this, _Shape as CadCircle);
                            break;
                    }
                }
                else
                {
                    this.propertyGrid1.SelectedObject = null;
                }
                this.Invalidate();

                //刷新对话框
                AfterLoadShape();
            }
        }
        /// <summary>
        /// Edit, scroll and Escape handling dereference this without a null check, so it must be
        /// set before the user interacts with the panel.
        /// </summary>
        public CadControl BuddyControl
        {
            get;
            set;
        }

        private string _Title = "Properties";
        public string Title
        {
            get { return _Title; }
            // Invalidate makes OnPaint draw the new title.
            set
            {
                _Title = value;
                this.Invalidate();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }
        }

        protected void propertyGrid1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {


        }
        /// <summary>
        /// Calling base.OnKeyUp raises this control's own KeyUp. Escape then switches the drawing
        /// control back to the select tool.
        /// </summary>
        protected void propertyGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            base.OnKeyUp(e);

            //如果释放键为Esc，当前工具设为选择工具
            if (e.KeyCode == Keys.Escape)
            {
                BuddyControl.CurrentTool = CurrentTool.SelectTool;
            }
        }

        /// <summary>
        /// 设置对话框中的某一属性能否编辑
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <param name="readOnly"></param>
        private void SetPropertyReadOnly(Object obj, string propertyName, bool readOnly)
        {
            // The read-only flag is written straight into the ReadOnlyAttribute that
            // TypeDescriptor returns for the property. The grid only shows the change after a
            // Refresh, which is why every caller refreshes afterwards.
            Type typeDescriptor = typeof(ReadOnlyAttribute);
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(obj);
            // props[propertyName] is null when obj has no property with that exact name, and the
            // next access then throws.
            AttributeCollection attrs = props[propertyName].Attributes;
            // Mono keeps the flag in the backing field of its IsReadOnly auto-property.
            FieldInfo fld = typeDescriptor.GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance)
                ?? typeDescriptor.GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
            // If neither field name exists on this runtime, fld is null and this line throws.
            fld.SetValue(attrs[typeDescriptor], readOnly);
        }

        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyGridControl.PropertyChangedEvent PropertyChanged
        {
            // Handlers are kept in the private delegate l, which
            // propertyGrid1_PropertyValueChanged invokes after each processed edit.
            add
            {
                l += value;
            }
            remove
            {
                l -= value;
            }
        }

        private readonly Dictionary<string, List<string>> _Materials = new Dictionary<string, List<string>>();

        /// <summary>
        /// The close-button image is read from an embedded resource while the panel is constructed;
        /// if that resource is missing, constructing the Bitmap throws.
        /// </summary>
        private Bitmap CloseBtnImage = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("DalbeTec.Images.CloseBtn.png"));

        /// <summary>
        /// 当前图形对话框
        /// </summary>
        private ShapeProperties _ShapeProperties = new ShapeProperties();

        /// <summary>
        /// The unit is pixels, so the title is 13 px high whatever the control's Font is.
        /// </summary>
        private Font _TitleFont = new Font("Arial", 13, FontStyle.Bold, GraphicsUnit.Pixel);
        private Pen CloseBnPen = new Pen(Color.Red, 2);
        /// <summary>
        /// Until the first paint this rectangle is empty and contains no point, so a click cannot
        /// close the panel, and a mouse press anywhere starts a drag.
        /// </summary>
        private Rectangle CloseBtnRect = Rectangle.Empty;

        /// <summary>
        /// Reapplies the read-only rules after an edit or a scroll, because a change to
        /// MaterialName or LineStyle changes which fields may be edited.
        /// </summary>
        private void ValueChanged()
        {
            //判断图形对话框是否为空
            if (null != _ShapeProperties)
            {
                //材料类型为“Void”，设置对话框中的面层颜色属性此后不可编辑
                if (_ShapeProperties.MaterialName == "Void")
                {
                    SetPropertyReadOnly(_ShapeProperties, "Color", true);
                }
                else
                {
                    SetPropertyReadOnly(_ShapeProperties, "Color", false);
                }

                if (_ShapeProperties is IrregularPolygonProperties)
                {

                    IrregularPolygonProperties tempObj = _ShapeProperties as IrregularPolygonProperties;
                    if (tempObj.LineStyle == LineStyle.Straight)
                    {
                        //设置圆弧角度 、圆弧旋转角度 、逆时针圆弧标记三个的属性不可编辑
                        SetPropertyReadOnly(tempObj, "SweepAngle", true);
                        SetPropertyReadOnly(tempObj, "SweepDirection", true);
                        SetPropertyReadOnly(tempObj, "SmallOrLargeArc", true);
                    }
                    else
                    {
                        //设置圆弧角度 、圆弧旋转角度 、逆时针圆弧标记三个的属性可编辑
                        SetPropertyReadOnly(tempObj, "SweepAngle", false);
                        SetPropertyReadOnly(tempObj, "SweepDirection", false);
                        SetPropertyReadOnly(tempObj, "SmallOrLargeArc", false);
                    }
                }
            }
            //刷新当前图形对话框
            this.propertyGrid1.Refresh();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Using == on object compares references, so this early return only fires when the
            // grid reports the same instance. Boxed values that are equal, such as two separate
            // 5.0 doubles, still go through the steps below.
            if (e.ChangedItem.Value == e.OldValue) return;

            //添加cadshape的属性变化的一个历史快照
            BuddyControl.AddView();

            //在设计图纸中显示修改后的cadshape
            _ShapeProperties.DoRefresh();

            //刷新propertyform视图
            BuddyControl.Refresh();

            //属性对话框属性值发生变化后执行此语句
            ValueChanged();

            //触发属性改变事件
            if (l != null)
            {
                // Handlers run last, after the shape, the drawing and the read-only rules have all
                // been updated.
                l();
            }
        }

        /// <summary>
        /// 在载入图纸时，判断一下如果cadshape不为空时再执行属性对话框的加载操作
        /// </summary>
        public void Reload()
        {
            // Running the Shape setter again builds the wrapper and scroll-bar state that were
            // skipped while the panel was hidden; if the panel is still hidden, the shape is only
            // stored again.
            this.Shape = this.Shape;
        }

        #region 重写窗体事件

        /// <summary>
        /// Example at width 289: rightTop is (276, 13), so the close button is drawn at (267, 4),
        /// 19 px square. The rectangle is recomputed on every paint, so hit tests follow width
        /// changes.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.Width - 1, this.Height - 1);

            //绘制标题属性
            e.Graphics.DrawString(this._Title, _TitleFont, Brushes.Black, 3, 5);

            Point rightTop = new Point(this.Width - 13 - 0, 13);
            CloseBtnRect = new Rectangle(this.Width - 19 - 3, rightTop.Y - 9, 19, 19);
            e.Graphics.DrawImage(this.CloseBtnImage, CloseBtnRect);
        }

        /// <summary>
        /// Dragging needs both IsCanPan and IsOndragging to be true.
        /// </summary>
        private bool IsCanPan = true;
        private Point PtDowm = Point.Empty;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Hiding the panel means later Shape assignments only store the shape until Reload
            // runs.
            if (CloseBtnRect.Contains(e.Location))//关闭按钮
            {
                this.Visible = false;
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A press anywhere on the panel's own surface outside the close button starts a drag;
            // the child grid and scroll bars get their own mouse events.
            if (!CloseBtnRect.Contains(e.Location))//关闭按钮
            {
                //标题栏按下
                PtDowm = e.Location;
                IsOndragging = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // e is in the panel's own coordinates, and the panel moves along with the cursor, so
            // the offset from PtDowm is the movement since the last event. For example, a press at
            // (40, 10) and a move to (45, 12) shift the panel by 5 and 2.
            if (IsCanPan && IsOndragging)
            {
                //拖动时移动对话框
                this.Left += (e.X - PtDowm.X);
                this.Top += (e.Y - PtDowm.Y);
            }

            if (CloseBtnRect.Contains(e.Location))//关闭按钮
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            PtDowm = Point.Empty;

            //图形按钮不可拖动
            IsOndragging = false;
        }
        #endregion

        private bool IsOndragging = false;

        /// <summary>
        /// These keep each scroll bar's previous value, so the handlers can tell from the new value
        /// whether the arrow stepped forward or back.
        /// </summary>
        private int lastValue1;
        private int lastValue2;

        private void hScrollBar2_ValueChanged(object sender, EventArgs e)
        {
            //移动折线的边
            if (Shape is CadIrregularPolygon)
            {
                //上一次的值比现在的值大时，则hScrollBar递减
                if (lastValue2 > hScrollBar2.Value)
                {
                    (_ShapeProperties as IrregularPolygonProperties).Side_Index -= 1;
                }
                //上一次的值比现在的值小时，则hScrollBar递增
                else if (lastValue2 < hScrollBar2.Value)
                {
                    // If the increment leaves Side_Index unchanged, the index wraps to 0; for
                    // example, 3 staying at 3 becomes 0. Stepping down has no wrap here.
                    int OriginalValue = (_ShapeProperties as IrregularPolygonProperties).Side_Index;
                    (_ShapeProperties as IrregularPolygonProperties).Side_Index += 1;

                    //如果递增后边的序号没有变化，此时重置边的序号
                    if (OriginalValue == (_ShapeProperties as IrregularPolygonProperties).Side_Index)
                    {
                        (_ShapeProperties as IrregularPolygonProperties).Side_Index = 0;
                    }
                }

                //刷新折线属性对话框
                this.propertyGrid1.Refresh();

                //折线属性对话框类中执行图形的重绘函数
                (_ShapeProperties as IrregularPolygonProperties).DoRefresh();

                //重绘窗体
                BuddyControl.Refresh();
            }

            lastValue2 = hScrollBar2.Value;

            //判断hScrollBar值等于最大极限时触发循环，将hScrollBar值设为极限值的前一位
            if (lastValue2 == hScrollBar2.Maximum)
            {
                hScrollBar2.Value = hScrollBar2.Maximum - 1;
            }
        }

        /// <summary>
        /// One scroll bar serves three shape types; only the branch that matches the current
        /// shape's type runs.
        /// </summary>
        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            //移动矩形的角点
            if (Shape is CadRectangle)
            {
                //当上一次的值大于这一次的值的时候，hScrollBar值进行递减
                if (lastValue1 > hScrollBar1.Value)
                {
                    (_ShapeProperties as RectangleProperties).SelectedVertexIndex -= 1;
                }
                //当上一次的值小于这一次的值的时候，hScrollBar值进行递增
                else if (lastValue1 < hScrollBar1.Value)
                {
                    // Same wrap rule as for polygon sides: if the increment does not change the
                    // index, the first vertex (0) is selected.
                    int SelectedVertexIndex = (_ShapeProperties as RectangleProperties).SelectedVertexIndex;
                    (_ShapeProperties as RectangleProperties).SelectedVertexIndex += 1;

                    //如果递增后角点序号没有变化, 则选中一号角点
                    if (SelectedVertexIndex == (_ShapeProperties as RectangleProperties).SelectedVertexIndex)
                    {
                        (_ShapeProperties as RectangleProperties).SelectedVertexIndex = 0;
                    }
                }

                //刷新矩形属性对话框
                this.propertyGrid1.Refresh();

                //矩形属性对话框类中执行图形的重绘函数
                (_ShapeProperties as RectangleProperties).DoRefresh();

                //重绘窗体
                BuddyControl.Refresh();
            }

            //移动折线的角点
            if (Shape is CadIrregularPolygon)
            {
                //当上一次的值大于这一次的值的时候，hScrollBar值进行递减
                if (lastValue1 > hScrollBar1.Value)
                {
                    (_ShapeProperties as IrregularPolygonProperties).Vertex_Index -= 1;
                }
                else if (lastValue1 < hScrollBar1.Value)
                {
                    // The same wrap rule is applied to the polyline's Vertex_Index.
                    int SelectedVertexIndex = (_ShapeProperties as IrregularPolygonProperties).Vertex_Index;
                    (_ShapeProperties as IrregularPolygonProperties).Vertex_Index += 1;
                    if (SelectedVertexIndex == (_ShapeProperties as IrregularPolygonProperties).Vertex_Index)
                    {
                        (_ShapeProperties as IrregularPolygonProperties).Vertex_Index = 0;
                    }
                }

                //刷新折线属性对话框
                this.propertyGrid1.Refresh();

                //折线属性对话框类中执行图形的重绘函数
                (_ShapeProperties as IrregularPolygonProperties).DoRefresh();

                //重绘窗体
                BuddyControl.Refresh();
            }

            //移动正多边形的角点
            if (Shape is CadRegularPolygon)
            {
                //当上一次的值大于这一次的值的时候，hScrollBar值进行递减
                if (lastValue1 > hScrollBar1.Value)
                {
                    (_ShapeProperties as RegularPolygonProperties).SelectedVertexIndex -= 1;
                }
                else if (lastValue1 < hScrollBar1.Value)
                {
                    // The same wrap rule is applied to the regular polygon's SelectedVertexIndex.
                    int SelectedVertexIndex = (_ShapeProperties as RegularPolygonProperties).SelectedVertexIndex;
                    (_ShapeProperties as RegularPolygonProperties).SelectedVertexIndex += 1;
                    if (SelectedVertexIndex == (_ShapeProperties as RegularPolygonProperties).SelectedVertexIndex)
                    {
                        (_ShapeProperties as RegularPolygonProperties).SelectedVertexIndex = 0;
                    }
                }

                //刷新正多边形属性对话框
                this.propertyGrid1.Refresh();

                //正多边形属性对话框类中执行图形的重绘函数
                (_ShapeProperties as RegularPolygonProperties).DoRefresh();

                //重绘窗体
                BuddyControl.Refresh();
            }

            // This is stored after the branches so that the next change is compared with the value
            // just handled.
            lastValue1 = hScrollBar1.Value;

            //判断hScrollBar值等于最大极限时触发循环，将hScrollBar值设为极限值的前一位
            if (lastValue1 == hScrollBar1.Maximum)
            {
                hScrollBar1.Value = hScrollBar1.Maximum - 1;
            }
        }

        private void propertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {


        }

        /// <summary>
        /// 扫描条上下滚动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            //更新属性的可编辑状态并刷新对话框
            ValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is docked at the bottom, 373 px high in a 400 px panel, which leaves the top
        /// strip for the painted title and close button. Both scroll bars have Maximum 1000 and
        /// start hidden. They are added before the grid, so they sit in front of it in z-order and
        /// overlay its rows. Only hScrollBar2 also gets a Scroll handler, which reapplies the
        /// read-only rules.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyGrid1 = new PropertyGrid();
            this.hScrollBar1 = new HScrollBar();
            this.hScrollBar2 = new HScrollBar();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = DockStyle.Bottom;
            this.propertyGrid1.LineColor = Color.Silver;
            this.propertyGrid1.Location = new Point(0, 27);
            this.propertyGrid1.Margin = new Padding(3, 5, 3, 5);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = PropertySort.NoSort;
            this.propertyGrid1.Size = new Size(289, 373);
            this.propertyGrid1.TabIndex = 1;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            this.propertyGrid1.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(this.propertyGrid1_SelectedGridItemChanged);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.hScrollBar1.Location = new Point(256, 148);
            this.hScrollBar1.Maximum = 1000;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new Size(31, 16);
            this.hScrollBar1.TabIndex = 2;
            this.hScrollBar1.Visible = false;
            // 
            // hScrollBar2
            // 
            this.hScrollBar2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.hScrollBar2.Location = new Point(256, 201);
            this.hScrollBar2.Maximum = 1000;
            this.hScrollBar2.Name = "hScrollBar2";
            this.hScrollBar2.Size = new Size(31, 16);
            this.hScrollBar2.TabIndex = 3;
            this.hScrollBar2.Visible = false;
            this.hScrollBar2.Scroll += new ScrollEventHandler(this.hScrollBar2_Scroll);
            // 
            // PropertyGridControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.hScrollBar2);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.propertyGrid1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "PropertyGridControl";
            this.Size = new Size(289, 400);
            this.ResumeLayout(false);
        }
    }
}
