/*
 * Models a circular arc in the plane from a center, a start point, an end point and a turning
 * direction, and samples it as a polyline. The four-argument constructor stores the points and
 * runs Caculate, which derives the start angle, the signed sweep and whether the arc is the small
 * or the large one. The parameterless constructor skips this and leaves those values at zero.
 * Angles are in degrees, measured around the center from the positive X axis. The radius is always
 * the distance from Center to PtFrom, so PtTo only supplies a direction.
 */
using System;
using System.Collections.Generic;

namespace DalbeTec
{
    /// <summary>
    /// 代表平面下的弧线
    /// 一组三个点集可以确定一个弧，弧的圆心是第一个点
    /// </summary>
    public class MapArc
    {
        public MapArc(MapPoint center, MapPoint ptFrom, MapPoint ptTo, SweepDirection sweepDirection)
        {
            Center = center;
            PtFrom = ptFrom;
            PtTo = ptTo;
            this.SweepDirection = sweepDirection;
            Caculate();
        }

        public MapArc()
        {
        }

        /// <summary>
        /// 圆心
        /// </summary>
        public MapPoint Center { get; set; }

        /// <summary>
        /// 起始点
        /// </summary>
        public MapPoint PtFrom { get; set; }

        /// <summary>
        /// 结束点
        /// </summary>
        public MapPoint PtTo { get; set; }

        /// <summary>
        /// 圆弧剖面方向
        /// </summary>
        public SweepDirection SweepDirection { get; set; }

        /// <summary>
        /// 圆心与起始点之间的夹解
        /// 起始点默认为圆弧的开始，以圆心与起始点之间的连线为起始线，以度数来计算
        /// </summary>
        public double FromAngle { get; internal set; }

        /// <summary>
        /// 从FromAngle起始点开始，沿着SweepDirection方向旋转过的夹角度数
        /// </summary>
        public double SweepAngle { get; internal set; }

        /// <summary>
        /// 是否优弧
        /// </summary>
        public SmallOrLargeArc SmallOrLargeArc { get; internal set; }

        /// <summary>
        /// 圆弧的半径
        /// </summary>
        public double Radius
        {
            get { return Convert.ToDouble(Math.Sqrt(Math.Pow(Center.X - PtFrom.X, 2) + Math.Pow(Center.Y - PtFrom.Y, 2))); }
        }

        public List<MapPoint> ToPoints()
        {
            List<MapPoint> lstPoint = new List<MapPoint>();

            // Returns PtFrom plus 50 computed points, 51 in all, each one a fiftieth of SweepAngle
            // further round. For SweepAngle -90 each step is -1.8 degrees, and the last point lies
            // at FromAngle - 90 on the radius of PtFrom.
            int freq = 50;
            double sweepAngle = SweepAngle / freq;
            double fromAngle = (double)FromAngle;

            lstPoint.Add(PtFrom);
            for (int m = 0; m < freq; m++)
            {
                fromAngle += sweepAngle;
                lstPoint.Add(GetPointOnArc(Center, Radius, fromAngle));
            }
            return lstPoint;
        }

        /// <summary>
        /// 计算相关变量
        /// </summary>
        private void Caculate()
        {
            //计算FromAngle
            FromAngle = GetAngle(Center, PtFrom);
            double toAngle = GetAngle(Center, PtTo);

            //toAngle和fromAngle之间的关系决定sweepangle的方向和劣弧、优弧的关系
            //1.toAngle大于fromangle，则sweepAngle为正数，否则为负数
            //2.当toAngle大于fromangle，则sweepAngle有两种可能性，一是正值的(toAngle - fromAngle)，二是负值的360 - (toAngle - fromAngle)
            double flat = toAngle - FromAngle;
            // flat and flat2 are the two ways round from the start angle to the end angle, with
            // opposite signs. From 30 to 120 degrees flat is 90 and flat2 becomes -270; from 120
            // to 30 flat is -90 and flat2 becomes 270.
            double flat2 = 360 - Math.Abs(flat);
            if (flat > 0)
            {
                if (flat2 > 0)
                {
                    flat2 = -flat2;
                }
            }
            else
            {
                if (flat2 < 0)
                {
                    flat2 = -flat2;
                }
            }

            //计算优弧劣弧，如果sweepAangle为flat和flat2中的哪一个，则sweepAngle就为那一个，
            //确定了sweepAngle之后，就可以确定sweepDirection的方向
            double radius = Radius;
            // ptTmp is the midpoint of the arc that follows flat; for 30 to 120 it lies at 75
            // degrees.
            double angle = FromAngle + flat / 2;
            MapPoint ptTmp = GetPointOnArc(Center, radius, angle);

            List<MapPoint> lstPoint = new List<MapPoint>();
            lstPoint.Add(PtFrom);
            lstPoint.Add(ptTmp);
            lstPoint.Add(PtTo);

            //判断使用这种劣弧or优弧
            MapPoint vectorFrom = new MapPoint(ptTmp.X - PtFrom.X, ptTmp.Y - PtFrom.Y);
            MapPoint vectorTo = new MapPoint(ptTmp.X - PtTo.X, ptTmp.Y - PtTo.Y);
            double module1 = Math.Sqrt(vectorFrom.X * vectorFrom.X + vectorFrom.Y * vectorFrom.Y);
            double module2 = Math.Sqrt(vectorTo.X * vectorTo.X + vectorTo.Y * vectorTo.Y);
            // Cosine of the angle at ptTmp between the chords to PtFrom and PtTo. A point on the
            // small arc sees the chord at an obtuse angle, so the value is negative. A point on
            // the large arc sees it at an acute angle, so a positive value means the flat arc is
            // the large one.
            double dotProduct = (vectorFrom.X * vectorTo.X + vectorFrom.Y * vectorTo.Y) / (module1 * module2);

            // If the turn from PtFrom through ptTmp to PtTo matches the requested direction, the
            // flat arc is kept. Otherwise the opposite arc, flat2, is used and its small-or-large
            // label is reversed. For 30 to 120, a match gives SweepAngle 90 and Small; a mismatch
            // gives -270 and Large.
            if (IsCCWPolygon(PtFrom, ptTmp, PtTo) == this.SweepDirection)  //旋转方向被认为优弧
            {
                SweepAngle = flat;
                if (dotProduct > 0)
                {
                    SmallOrLargeArc = SmallOrLargeArc.Large;
                }
                else
                {
                    SmallOrLargeArc = SmallOrLargeArc.Small;
                }
            }
            else
            {
                SweepAngle = flat2;
                if (dotProduct > 0)
                {
                    SmallOrLargeArc = SmallOrLargeArc.Small;
                }
                else
                {
                    SmallOrLargeArc = SmallOrLargeArc.Large;
                }
            }
        }

        /// <summary>
        /// 求两点和圆心的夹角
        /// </summary>
        /// <param name="center"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private double GetAngle(MapPoint center, MapPoint pt)
        {
            // Only the magnitude of the slope is kept, and the quadrant of pt around center then
            // picks the angle. For center (0, 0), pt (1, 1) gives 45 and pt (-1, 1) gives 135. A
            // point straight above gives 90 through an infinite slope, and a point straight to the
            // right gives 360 rather than 0.
            double flat = (center.Y - pt.Y) / (center.X - pt.X);
            double localangle = Convert.ToDouble(Math.Atan(Math.Abs(flat)) * 180 / Math.PI);
            if (pt.X > center.X)
            {
                if (pt.Y > center.Y)
                {
                    return localangle;
                }
                else
                {
                    return 360 - localangle;
                }
            }
            else
            {
                if (pt.Y > center.Y)
                {
                    return 180 - localangle;
                }
                else
                {
                    return 180 + localangle;
                }
            }


        }

        /// <summary>
        /// 获取角度线上的某个点的实际坐标
        /// </summary>
        /// <param name="center">圆心</param>
        /// <param name="radius">半径</param>
        /// <param name="sweepAngle">角度线</param>
        /// <returns></returns>
        private MapPoint GetPointOnArc(MapPoint center, double radius, double sweepAngle)
        {
            // The remainder keeps the sign of the angle, so -90 stays -90 here and the negative
            // check below turns it into 270.
            double flatAngle = sweepAngle * 1.0 % 360;
            // Only magnitudes are taken from cos and sin, and the quadrant tests below restore the
            // signs. At 135 degrees with radius 2 both are about 1.414; the 90-to-180 branch
            // negates x, giving center + (-1.414, 1.414).
            double x = Math.Abs(radius * Math.Cos(flatAngle * Math.PI / 180));
            double y = Math.Abs(radius * Math.Sin(flatAngle * Math.PI / 180));

            if (flatAngle > 360)
            {
                flatAngle -= 360;
            }
            if (flatAngle < 0)
            {
                flatAngle = 360 + flatAngle;
            }

            if (flatAngle < 90)
            {
            }
            else if (flatAngle < 180)
            {
                x *= -1;
            }
            else if (flatAngle < 270)
            {
                x *= -1;
                y *= -1;
            }
            else
            {
                y *= -1;
            }
            return new MapPoint(Convert.ToDouble(center.X + x), Convert.ToDouble(center.Y + y));
        }

        /// <summary>
        /// 计算某个点绕定圆心旋转sweepAngle角度后的坐标
        /// </summary>
        /// <param name="center"></param>
        /// <param name="pt"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        public MapPoint GetRotatePoint(MapPoint center, MapPoint pt, double sweepAngle)
        {
            // A point equal to the center, by == or by coordinates, is returned unchanged, since
            // it has no angle to rotate.
            if (center == pt)
            {
                return pt;
            }

            if (center.X == pt.X && center.Y == pt.Y)
            {
                return pt;
            }

            double radius = Math.Sqrt(Math.Pow(center.X - pt.X, 2) + Math.Pow(center.Y - pt.Y, 2));
            double subAngle = GetAngle(center, pt);
            double flatAngle = subAngle + sweepAngle;

            MapPoint rotatePoint = GetPointOnArc(center, radius, flatAngle);
            return rotatePoint;
        }

        /// <summary>
        /// 判断当前剖面是顺时针(返回Clockwise)或逆时针(返回Counterclockwise)
        /// </summary>
        /// <param name="pt1">起始点</param>
        /// <param name="pt2">第二个点</param>
        /// <param name="pt3">第三个点</param>
        /// <returns></returns>
        public SweepDirection IsCCWPolygon(MapPoint pt1, MapPoint pt2, MapPoint pt3)
        {
            MapPoint vector1 = new MapPoint(pt2.X - pt1.X, pt2.Y - pt1.Y);
            MapPoint vector2 = new MapPoint(pt3.X - pt2.X, pt3.Y - pt2.Y);
            // Z component of the cross product of the two successive edge vectors. A positive
            // value maps to Clockwise; zero (collinear points) or a negative value maps to
            // Counterclockwise. For (0,0), (1,0), (1,1) it is 1, so Clockwise is returned.
            double flat = vector1.X * vector2.Y - vector1.Y * vector2.X;
            if (flat > 0)
            {
                return SweepDirection.Clockwise;
            }
            return SweepDirection.Counterclockwise;
        }
    }
}
