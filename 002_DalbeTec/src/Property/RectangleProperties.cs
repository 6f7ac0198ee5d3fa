/*
 * Exposes a CadRectangle's size and a selected corner in a property grid and pushes edits back to
 * the shape. Load copies the shape's rounded width and height into Width and Height; Refresh
 * rebuilds the shape's screen rectangle around its current center from those values and the zoom
 * scale, then stores size and selected vertex on the shape. The vertex is shown 1-based here while
 * the shape keeps it 0-based, with -1 meaning none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using DalbeTec.UI;
using DalbeTec.Shape;

namespace DalbeTec.Property
{
    public class RectangleProperties : ShapeProperties
    {
        private RectVertex _RectVertex;
        /// <summary>
        /// BindingShape gets the same rectangle as BindingShapeMe, so the base class and this class
        /// refer to one shape.
        /// </summary>
        public RectangleProperties(DalbeTec.UI.PropertyGridControl buddyFrm, CadRectangle bindingShapeMe)
        {
            BuddyFrm = buddyFrm;
            BindingShapeMe = bindingShapeMe;
            BindingShape = BindingShapeMe;
        }
        [Browsable(false)] //不属性绑定
        public CadRectangle BindingShapeMe { get; set; }
        public override string Name { get { return base.Name; } internal set { base.Name = value; } }
        public override string Type { get { return base.Type; } internal set { base.Type = value; } }
        public override string MaterialType { get { return base.MaterialType; } set { base.MaterialType = value; } }
        public override string MaterialName { get { return base.MaterialName; } set { base.MaterialName = value; } }
        public override double Center_X { get { return base.Center_X; } set { base.Center_X = value; } }
        public override double Center_Y { get { return base.Center_Y; } set { base.Center_Y = value; } }
        [Description("Width of rectangle")]
        [Category("RectangleProperties")]
        public double Width { get; set; }

        [Description("Height of rectangle")]
        [Category("RectangleProperties")]
        public double Height { get; set; }

        [DisplayName("Vertex")]
        [Browsable(false)]
        [Description("Vertex of the rectangle")]
        [Category("RectangleProperties")]
        public RectVertex RectVertex
        {
            get { return _RectVertex; }
            set { _RectVertex = value;

            // Maps each named corner to its 1-based index; any other value becomes -1, which
            // SelectedVertexIndex clamps to 0, meaning no vertex.
            switch (value)
            {
                case RectVertex.Vertex1:
                    SelectedVertexIndex = 1;
                    break;
                case RectVertex.Vertex2:
                    SelectedVertexIndex = 2;
                    break;
                case RectVertex.Vertex3:
                    SelectedVertexIndex = 3;
                    break;
                case RectVertex.Vertex4:
                    SelectedVertexIndex = 4;
                    break;
                default:
                    SelectedVertexIndex = -1;
                    break;
            }
            }
        }
        [Category("RectangleProperties")]
        [Description("Current vertex number")]
        [DisplayName("Vertex")]
        public int SelectedVertexIndex
        {
            // Shown 1-based: a shape index of -1 reads as 0, index 0 reads as 1.
            get { return BindingShapeMe.SelectedVetexIndex + 1; }
            set
            {
                // Values are clamped to 0..4 before being stored 0-based; for example 7 becomes 4
                // and is stored as 3, while 0 or any negative value is stored as -1.
                if (value < 0) value = 0 ;
                if (value > 4) value = 4;
                BindingShapeMe.SelectedVetexIndex = value - 1;

                if (BindingShapeMe.SelectedVetexIndex >= 0)
                {
                    // For value 3 the shape index is 2, and mpts[2] supplies the rounded VertexX
                    // and VertexY.
                    List<MapPoint> mpts = BindingShapeMe.GetMapPoint();
                    MapPoint mpt = mpts[BindingShapeMe.SelectedVetexIndex];
                    VertexX = RoundNumber(mpt.X);
                    VertexY = RoundNumber(mpt.Y);
                }
                else
                {
                    VertexX = 0;
                    VertexY = 0;
                }
                // The grid is redrawn so the new vertex coordinates appear at once.
                BuddyFrm.propertyGrid1.Refresh();
            }
        }
        [Description("X coordinate of current vertex")]
        [Category("RectangleProperties")]
        [DisplayName("Vertex X")]
        public double VertexX { get; internal set; }
        [Description("Y coordinate of current vertex")]
        [Category("RectangleProperties")]
        [DisplayName("Vertex Y")]
        public double VertexY { get; internal set; }

        public override int Opacity { get { return base.Opacity; } }
        public override Color Color { get { return base.Color; } set { base.Color = value; } }

        public override void Load()
        {
            base.Load();
            if (BindingShapeMe != null)
            {

                Width = RoundNumber(BindingShapeMe.GetWidth());
                Height = RoundNumber(BindingShapeMe.GetHeight());
            }
        }
        public override void Refresh()
        {
            base.Refresh();
            if (BindingShapeMe != null)
            {
                // The shape keeps its screen center while its size comes from the grid values
                // divided by ZoomScale: Width 100 at ZoomScale 2 gives a 50-pixel-wide rectangle.
                PointF center = GetRectCenter(BindingShapeMe.Shape);
                float width = Convert.ToSingle(Width / BuddyFrm.BuddyControl.ZoomScale);
                float height = Convert.ToSingle(Height / BuddyFrm.BuddyControl.ZoomScale);
                BindingShapeMe.Shape = new RectangleF(center.X - width / 2, center.Y - height / 2, width, height);

                // The selected vertex is written back 0-based, and SetWidth and SetHeight pass the
                // grid size to the shape alongside the rebuilt rectangle.
                BindingShapeMe.SelectedVetexIndex = SelectedVertexIndex - 1; ;

                BindingShapeMe.SetWidth(Width);
                BindingShapeMe.SetHeight(Height);

            }
        }
        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> data = base.OutputData();
            // Width and Height are formatted with the current culture and added after the base
            // entries; Dictionary.Add throws if the base already holds either key.
            data.Add("Width", Width.ToString());
            data.Add("Height", Height.ToString());
            return data;
        }
    }
}
