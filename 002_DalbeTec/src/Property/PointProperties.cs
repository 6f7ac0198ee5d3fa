/*
 * Adapts a CadPoint for a property grid: it shows the name, type and X/Y position, and hides
 * material, color and radius. The constructor points both BindingShapeMe and the base BindingShape
 * at the same point, so base members and this class act on one shape. Load runs the base load,
 * then sets Radius from the point scaled by the control's zoom. Refresh runs the base refresh and
 * writes Radius back divided by the zoom, so an edit reaches the shape only after Refresh.
 * OutputData gives the report view of the name and position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using DalbeTec.Shape;
using DalbeTec.UI;

namespace DalbeTec.Property
{
    /// <summary>
    /// 点属性
    /// </summary>
    public class PointProperties : ShapeProperties
    {
        public PointProperties(PropertyGridControl buddyFrm, CadPoint bindingShapeMe)
        {
            BuddyFrm = buddyFrm;
            BindingShapeMe = bindingShapeMe;
            BindingShape = BindingShapeMe;
        }

        #region 属性
        [Browsable(false)]
        public CadPoint BindingShapeMe
        { get; set; }

        /// <summary>
        /// Keeps the base's internal setter, so code outside the assembly can only read the value
        /// and the property grid lists it as read-only.
        /// </summary>
        public override string Name
        {
            get { return base.Name; }
            internal set { base.Name = value; }
        }

        public override string Type
        {
            get { return base.Type; }
            internal set { base.Type = value; }
        }

        [Browsable(false)]
        public override string MaterialType
        {
            get { return base.MaterialType; }
            set { base.MaterialType = value; }
        }

        [Browsable(false)]
        public override string MaterialName
        {
            get { return base.MaterialName; }
            set { base.MaterialName = value; }
        }

        [DisplayName("X")]
        public override double Center_X
        {
            get { return base.Center_X; }
            set { base.Center_X = value; }
        }

        [DisplayName("Y")]
        public override double Center_Y
        {
            get { return base.Center_Y; }
            set { base.Center_Y = value; }
        }

        [Description("radius of the point")]
        [Category("PointProperties")]
        [Browsable(false)]
        public double Radius
        { get; set; }

        public override int Opacity
        {
            get { return base.Opacity; }
        }

        [Browsable(false)]
        public override Color Color
        {
            get { return base.Color; }
            set { base.Color = value; }
        }
        #endregion

        /// <summary>
        /// 输出数据到报表
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The numbers use the current culture's format, so the decimal separator may be a
            // comma.
            dic.Add("Name", Name);
            dic.Add("X", Center_X.ToString());
            dic.Add("Y", Center_Y.ToString());
            return dic;
        }

        public override void Load()
        {
            base.Load();
            // The radius is shown in zoomed units: at ZoomScale 2, a point radius of 4 appears as
            // 8 before rounding.
            Radius = RoundNumber(BuddyFrm.BuddyControl.ZoomScale * BindingShapeMe.Radius);
        }

        /// <summary>
        /// 图形属性刷新
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // The inverse of Load: at ZoomScale 2, an edited radius of 8 is stored as 4, converted
            // to float.
            BindingShapeMe.Radius = Convert.ToSingle(Radius / BuddyFrm.BuddyControl.ZoomScale);
        }
    }
}
