/*
 * Presents a CadIrregularPolygon in a PropertyGrid: its vertex count, the selected vertex's map
 * coordinates, and the selected side's line style and arc settings. Setters mostly stage values in
 * fields and flags, and Refresh writes them back to the shape. Vertex coordinates are converted
 * from map to screen points, and an arc entry in ArcIndexs, keyed by side index, is created,
 * updated or removed. Load reads the current selection into the fields. Indexes are 1-based in the
 * grid and 0-based on the shape, so 0 in the grid means no selection (-1).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DalbeTec.Shape;
using DalbeTec.UI;

namespace DalbeTec.Property
{
    /// <summary>
    /// Class IrregularPolygonProperties.
    /// </summary>
    public class IrregularPolygonProperties : ShapeProperties
    {
        /// <summary>
        /// A typed reference to the same polygon the constructor also stores in BindingShape;
        /// hidden from the grid.
        /// </summary>
        [Browsable(false)]
        public CadIrregularPolygon BindingShapeMe { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IrregularPolygonProperties" /> class.
        /// </summary>
        /// <param name="buddyFrm">The buddy FRM.</param>
        /// <param name="bindingShapeMe">The binding shape me.</param>
        public IrregularPolygonProperties(PropertyGridControl buddyFrm, CadIrregularPolygon bindingShapeMe)
        {
            BuddyFrm = buddyFrm;
            BindingShapeMe = bindingShapeMe;
            // Sets BindingShape to the same object, so base members that use BindingShape see this
            // polygon.
            BindingShape = BindingShapeMe;
        }

        public override string Name
        {
            get
            {
                return base.Name;
            }
            // The internal setter lets only code in this assembly assign the name.
            internal set
            {
                base.Name = value;
            }
        }

        public override String Type
        {
            get
            {
                return base.Type;
            }
            internal set
            {
                base.Type = value;
            }
        }

        public override string MaterialType
        {
            get
            {
                return base.MaterialType;
            }
            set
            {
                base.MaterialType = value;
            }
        }

        public override string MaterialName
        {
            get
            {
                return base.MaterialName;
            }
            set
            {
                base.MaterialName = value;
            }
        }
        /// <summary>
        /// Center coordinates are hidden from the grid; the polygon is edited through its vertices.
        /// </summary>
        [Browsable(false)]
        public override double Center_X
        {
            get
            {
                return base.Center_X;
            }
            set
            {
                base.Center_X = value;
            }
        }

        [Browsable(false)]
        public override double Center_Y
        {
            get
            {
                return base.Center_Y;
            }
            set
            {
                base.Center_Y = value;
            }
        }

        /// <summary>
        /// Read-only, because there is no setter; it counts the points in Shape, which is also the
        /// number of sides.
        /// </summary>
        [Category("IrregularPolygonProperties")]
        [Description("Number of sides of irregular polygon")]
        [DisplayName("Number of sides")]
        public int Vertex_Count
        { get { return this.BindingShapeMe.Shape.Count; } }

        [Category("IrregularPolygonProperties")]
        [Description("Current vertex number")]
        [DisplayName("Vertex")]
        public int Vertex_Index
        {
            get
            {
                // Shows the 0-based selection as 1-based, so no selection (-1) displays as 0.
                return BindingShapeMe.SelectedVetexIndex + 1;
            }
            set
            {
                // The flag is set even when the user only picks a vertex, so the next Refresh
                // writes the just-loaded coordinates back to that vertex.
                IsVertexChanged = true;
                // Clamps to 0..Count. For example, with 5 vertices, 9 becomes 5 and selects index
                // 4, while -3 becomes 0 and clears the selection.
                if (value < 0)
                    value = 0;
                if (value > BindingShapeMe.Shape.Count)
                    value = BindingShapeMe.Shape.Count;

                BindingShapeMe.SelectedVetexIndex = value - 1;

                if (value > 0)
                {
                    // Writes the backing fields directly, with rounding, so selecting a vertex
                    // shows its coordinates.
                    MapPoint p = this.BindingShapeMe.GetCurrentVerticMap();
                    _Vertex_X = RoundNumber(p.X);
                    _Vertex_Y = RoundNumber(p.Y);
                }
                else
                {
                    // Zeros are placeholders; Refresh writes nothing while no vertex is selected.
                    _Vertex_X = 0;
                    _Vertex_Y = 0;
                }
                // Redraws the grid so the reloaded coordinates appear.
                this.BuddyFrm.propertyGrid1.Refresh();
            }
        }

        /// <summary>
        /// 用来标识顶点数据是否改变
        /// </summary>
        private Boolean IsVertexChanged;

        /// <summary>
        /// X坐标
        /// </summary>
        public double _Vertex_X;

        [Category("IrregularPolygonProperties")]
        [Description("X coordinate of current vertex")]
        [DisplayName("Vertex X")]
        public double Vertex_X
        {
            get
            {
                return _Vertex_X;
            }
            set
            {
                // Only stages the value; the vertex moves on the next Refresh.
                _Vertex_X = value;
                IsVertexChanged = true;
            }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public double _Vertex_Y;

        [Category("IrregularPolygonProperties")]
        [Description("Y coordinate of current vertex")]
        [DisplayName("Vertex Y")]
        public double Vertex_Y
        {
            get
            {
                return _Vertex_Y;
            }
            set
            {
                _Vertex_Y = value;
                IsVertexChanged = true;
            }
        }

        [Category("IrregularPolygonProperties")]
        [Description("Current side number")]
        [DisplayName("Side")]
        public int Side_Index
        {
            get
            {
                return BindingShapeMe.SelectedSideIndex + 1;
            }
            set
            {
                // Clamped like Vertex_Index. Side i runs from vertex i to vertex i+1, and the last
                // side wraps to vertex 0.
                if (value < 0)
                    value = 0;
                if (value > BindingShapeMe.Shape.Count)
                    value = BindingShapeMe.Shape.Count;
                BindingShapeMe.SelectedSideIndex = value - 1;
                // For an arc side, the fields take the stored arc values without rounding, unlike
                // Load. For a straight side, the arc fields keep whatever they held before.
                if (BindingShapeMe.ArcIndexs.ContainsKey(BindingShapeMe.SelectedSideIndex))
                {
                    this._LineStyle = LineStyle.Arc;
                    this._SweepAngle = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepAngle;
                    this._SmallOrLargeArc = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SmallOrLargeArc;
                    this._SweepDirection = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepDirection;
                }
                else
                {
                    this._LineStyle = LineStyle.Straight;
                }
            }
        }
        /// <summary>
        /// Changing this only stages the style; Refresh adds or removes the arc entry.
        /// </summary>
        private LineStyle _LineStyle;
        [Category("IrregularPolygonProperties")]
        [Description("Line type of current side")]
        [DisplayName("Line type")]
        public LineStyle LineStyle
        {
            get { return _LineStyle; }
            set { _LineStyle = value; }
        }

        /// <summary>
        /// These three arc fields are ReadOnly in the grid, so a new arc gets these defaults or the
        /// values left from the last arc side selected.
        /// </summary>
        private double _SweepAngle = 60.0f;
        [DisplayName("Sweep angle"), Category("IrregularPolygonProperties"), ReadOnly(true), Description("Sweep angle of arc")]
        public double SweepAngle
        {
            get { return _SweepAngle; }
            set { _SweepAngle = value; }
        }

        private SweepDirection _SweepDirection = SweepDirection.Counterclockwise;
        [Category("IrregularPolygonProperties")]
        [Description("Sweep direction of arc")]
        [DisplayName("Sweep direction")]
        [ReadOnly(true)]
        public SweepDirection SweepDirection
        {
            get { return _SweepDirection; }
            set { _SweepDirection = value; }
        }

        private SmallOrLargeArc _SmallOrLargeArc;
        [Category("IrregularPolygonProperties")]
        [Description("Use small or large arc")]
        [DisplayName("Small or large arc")]
        [ReadOnly(true)]
        public SmallOrLargeArc SmallOrLargeArc
        {
            get { return _SmallOrLargeArc; }
            set { _SmallOrLargeArc = value; }
        }

        /// <summary>
        /// Gets the opacity.
        /// </summary>
        public override Int32 Opacity
        {
            get
            {
                return base.Opacity;
            }
        }

        public override Color Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
            }
        }

        /// <summary>
        /// 加载属性
        /// </summary>
        public override void Load()
        {
            base.Load();
            // Goes through the Vertex_Index setter, which reloads the coordinates, sets
            // IsVertexChanged and refreshes the grid.
            this.Vertex_Index = this.BindingShapeMe.SelectedVetexIndex + 1;
            if (BindingShapeMe.ArcIndexs.ContainsKey(BindingShapeMe.SelectedSideIndex))
            {
                this._LineStyle = LineStyle.Arc;
                this._SweepAngle = RoundNumber(BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepAngle);
                this._SmallOrLargeArc = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SmallOrLargeArc;
                this._SweepDirection = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepDirection;
            }
            else
            {
                this._LineStyle = LineStyle.Straight;
            }
        }

        /// <summary>
        /// 刷新属性
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Runs only when vertex data was staged and a vertex is selected.
            if (IsVertexChanged && BindingShapeMe.SelectedVetexIndex >= 0)
            {
                // The fields hold map coordinates, while Shape stores screen points, so the value
                // is converted through the buddy control.
                PointF p = this.BuddyFrm.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(this._Vertex_X, this._Vertex_Y));
                BindingShapeMe.Shape[BindingShapeMe.SelectedVetexIndex] = p;
                // The center is recomputed after the vertex moves, then the map coordinates are
                // recorded for the current vertex.
                BindingShapeMe.SetCenterPoint(BindingShapeMe.GetCenterPoint());
                BindingShapeMe.SetCurrentVerticMap(_Vertex_X, _Vertex_Y);
                // Clears the flag so later refreshes do not rewrite the vertex.
                IsVertexChanged = false;
                this.BuddyFrm.propertyGrid1.Refresh();
            }
            //边属性
            if (BindingShapeMe.SelectedSideIndex > -1)
            {
                //圆弧
                if (this.BindingShapeMe.ArcIndexs.ContainsKey(BindingShapeMe.SelectedSideIndex))
                {
                    // For an existing arc that is still Arc, the endpoints are reread because
                    // vertices may have moved, and the staged settings are applied. Switching to
                    // Straight removes the entry.
                    if (this._LineStyle == LineStyle.Arc)
                    {
                        this.BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].PtFrom = this.BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex];
                        // For example, with 4 vertices, side 3 ends at Shape[0], closing the
                        // polygon.
                        if (BindingShapeMe.SelectedSideIndex < this.BindingShapeMe.Shape.Count - 1)
                            this.BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].PtTo = this.BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex + 1];
                        else
                            this.BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].PtTo = this.BindingShapeMe.Shape[0];
                        this.BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepAngle = this._SweepAngle;
                        this.BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SmallOrLargeArc = this._SmallOrLargeArc;
                        this.BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepDirection = this._SweepDirection;
                    }
                    else
                    {
                        this.BindingShapeMe.ArcIndexs.Remove(BindingShapeMe.SelectedSideIndex);
                    }
                }
                else
                {
                    // A side with no arc entry gets a new one only if Arc was chosen.
                    if (this._LineStyle == LineStyle.Arc)
                    {
                        PointF te = PointF.Empty;
                        if (BindingShapeMe.SelectedSideIndex >= this.BindingShapeMe.Shape.Count - 1)
                        {
                            te = this.BindingShapeMe.Shape[0];
                        }
                        else
                        {
                            te = this.BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex + 1];
                        }
                        //新圆弧
                        ArcWidth2Points cs = new ArcWidth2Points(this.BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex], te);
                        // For the last side, PtTo is set to vertex 0 explicitly.
                        cs.PtFrom = this.BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex];
                        if (BindingShapeMe.SelectedSideIndex >= this.BindingShapeMe.Shape.Count - 1)
                        {
                            cs.PtTo = this.BindingShapeMe.Shape[0];
                        }

                        cs.SweepAngle = this._SweepAngle;
                        cs.SmallOrLargeArc = this._SmallOrLargeArc;
                        cs.SweepDirection = this._SweepDirection;
                        // The ContainsKey branch above guarantees this key is not yet present.
                        this.BindingShapeMe.ArcIndexs.Add(BindingShapeMe.SelectedSideIndex, cs);
                    }
                }
            }
        }
        /// <summary>
        /// 输出 数据
        /// </summary>
        /// <returns>
        /// 数据集
        /// </returns>
        public override Dictionary<String, String> OutputData()
        {
            Dictionary<String, String> dic = base.OutputData();
            // Appends the vertex count to the base output.
            dic.Add("Number of sides", this.Vertex_Count.ToString());
            return dic;
        }
    }
}
