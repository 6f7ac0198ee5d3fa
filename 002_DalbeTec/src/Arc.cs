/*
 * Models a circular arc from a center, start point, end point and requested sweep direction, and
 * derives its start angle, signed sweep angle and small/large flag. The constructor runs Caculate,
 * which turns points into degrees with GetAngle, turns degrees back into points with
 * GetPointOnArc, and uses IsCCWPolygon to choose between the two sweeps that join the ends.
 * ToPoints then samples the arc from the stored angles, which run 0 to 360 from the +X axis toward
 * +Y.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DalbeTec
{
    public class Arc
    {
        public Arc(PointF center, PointF ptFrom, PointF ptTo, SweepDirection sweepDirection)
        {
            Center = center;
            PtFrom = ptFrom;
            PtTo = ptTo;
            SweepDirection = sweepDirection;
            // The derived angles are set only here; later changes to Center, PtFrom, PtTo or
            // SweepDirection leave FromAngle, SweepAngle and SmallOrLargeArc as they were.
            Caculate();
        }

        /// <summary>
        /// Skips Caculate, so FromAngle and SweepAngle stay 0.
        /// </summary>
        public Arc()
        { }

        public PointF Center { get; set; }

        public PointF PtFrom { get; set; }

        public PointF PtTo { get; set; }

        public SweepDirection SweepDirection { get; set; }

        public float FromAngle { get; internal set; }

        public float SweepAngle { get; internal set; }

        public SmallOrLargeArc SmallOrLargeArc { get; internal set; }

        public float Radius
        {
            get
            {
                var center = Center;
                return Convert.ToSingle(Math.Sqrt(Math.Pow(center.X - PtFrom.X, 2) + Math.Pow(Center.Y - PtFrom.Y, 2)));
            }
        }

        public List<PointF> ToPoints()
        {
            var list = new List<PointF>();
            // Gives 51 points: PtFrom plus 50 steps of SweepAngle/50, so a 90-degree sweep steps
            // 1.8 degrees; the last point is computed from the angles, not copied from PtTo.
            var capturePointNum = 50;
            var sweepAngle = SweepAngle / capturePointNum;
            var angle = FromAngle;
            list.Add(PtFrom);
            for (int i = 0; i < capturePointNum; i++)
            {
                angle = angle + sweepAngle;
                list.Add(GetPointOnArc(Center, Radius, angle));
            }
            return list;
        }

        private void Caculate()
        {
            FromAngle = GetAngle(Center, PtFrom);
            var ToAngle = GetAngle(Center, PtTo);
            // The direct sweep lies between -360 and 360, and dfOtherAngle becomes the
            // complementary sweep with the opposite sign: 30 to 120 gives 90 and -270, while 120
            // to 30 gives -90 and 270.
            var dfSweepAngle = ToAngle - FromAngle;
            var dfOtherAngle = 360.0f - Math.Abs(dfSweepAngle);
            if (dfSweepAngle > 0)
            {
                if (dfOtherAngle > 0)
                {
                    dfOtherAngle = -dfOtherAngle;
                }
            }
            else
            {
                if (dfOtherAngle < 0)
                {
                    dfOtherAngle = -dfOtherAngle;
                }
            }
            double radius = Radius;

            var dfMidAngle = FromAngle + dfSweepAngle / 2.0f;
            var ptMid = GetPointOnArc(Center, radius, dfMidAngle);
            var list = new List<PointF>();
            list.Add(PtFrom);
            list.Add(ptMid);
            list.Add(PtTo);

            PointF v1 = new PointF(ptMid.X - PtFrom.X, ptMid.Y - PtFrom.Y);
            PointF v2 = new PointF(ptMid.X - PtTo.X, ptMid.Y - PtTo.Y);
            double dfLenV1 = Math.Sqrt(v1.X * v1.X + v1.Y * v1.Y);
            double dfLenV2 = Math.Sqrt(v2.X * v2.X + v2.Y * v2.Y);
            // Cosine of the angle at ptMid between the chords to the two ends: negative (obtuse)
            // when ptMid is on the minor arc, positive when it is on the major arc. For 30 to 120
            // the angle is 135 degrees, so the direct sweep is Small.
            double dfAngle = (v1.X * v2.X + v1.Y * v2.Y) / (dfLenV1 * dfLenV2);
            // When the turn from PtFrom through ptMid to PtTo already has the requested direction,
            // the direct sweep is kept; otherwise the complementary sweep is used and the
            // small/large result flips.
            if (IsCCWPolygon(PtFrom, ptMid, PtTo) == SweepDirection)
            {
                SweepAngle = dfSweepAngle;
                if (dfAngle > 0)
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
                SweepAngle = dfOtherAngle;
                if (dfAngle > 0)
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
        /// 取得当前点相对于圆心点的角度
        /// </summary>
        /// <param name="center"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private float GetAngle(PointF center, PointF pt)
        {
            // A vertical offset divides by zero to infinity, whose arctangent is 90, so a point
            // straight along +Y gets 90 and one along -Y gets 270.
            var difAngle = (center.Y - pt.Y) / (center.X - pt.X);
            var fAngle = Convert.ToSingle(Math.Atan(Math.Abs(difAngle)) * 180 / Math.PI);
            if (pt.X > center.X)
            {
                if (pt.Y > center.Y)
                {
                    return fAngle;
                }
                else
                {
                    return 360 - fAngle;
                }

            }
            else
            {
                if (pt.Y > center.Y)
                {
                    return 180 - fAngle;
                }
                else
                {
                    return 180 + fAngle;
                }
            }
        }

        /// <summary>
        /// 取得圆上符合要求的角度的对点的坐标
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        private PointF GetPointOnArc(PointF center, double radius, double sweepAngle)
        {
            // The remainder keeps the sign, so -30 stays -30 and the check below makes it 330; cos
            // and sin give only magnitudes and the quadrant sets the signs, so 330 gives (0.866r,
            // -0.5r) from the center.
            double fSweepAngle = (1.0 * sweepAngle) % 360;
            var ptX = Math.Abs(radius * Math.Cos(fSweepAngle * (Math.PI / 180.0d)));
            var ptY = Math.Abs(radius * Math.Sin(fSweepAngle * (Math.PI / 180.0d)));
            if (fSweepAngle > 360)
            {
                fSweepAngle = fSweepAngle - 360;
            }
            if (fSweepAngle < 0.0)
            {
                fSweepAngle = 360.0 + fSweepAngle;
            }

            if (fSweepAngle < 90)
            {
            }
            else if (fSweepAngle < 180)
            {
                ptX = -1.0 * ptX;
            }
            else if (fSweepAngle < 270)
            {
                ptX = -1.0 * ptX;
                ptY = -1.0 * ptY;
            }
            else
            {
                ptY = -1.0 * ptY;
            }
            return new PointF(Convert.ToSingle(center.X + ptX), Convert.ToSingle(center.Y + ptY));
        }

        /// <summary>
        /// 将指定点按指定的角度旋转
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public PointF GetRotatePoint(PointF center, PointF pt, double sweepAngle)
        {
            if (center == pt)
            {
                // A point on the center has no angle for GetAngle to find.
                return pt;
            }
            var radius = Math.Sqrt(Math.Pow(center.X - pt.X, 2) + Math.Pow(center.Y - pt.Y, 2));
            var beginAngle = GetAngle(center, pt);
            // Degrees add in the direction GetAngle measures, and GetPointOnArc wraps the sum, so
            // 350 plus 20 lands at 10.
            var endAngle = beginAngle + sweepAngle;
            var returnPoint = GetPointOnArc(center, radius, endAngle);
            return returnPoint;
        }

        public SweepDirection IsCCWPolygon(PointF pt1, PointF pt2, PointF pt3)
        {
            PointF v1 = new PointF(pt2.X - pt1.X, pt2.Y - pt1.Y);
            PointF v2 = new PointF(pt3.X - pt2.X, pt3.Y - pt2.Y);
            // A positive cross product is reported as Clockwise, which is a clockwise turn on
            // screen with Y pointing down as in System.Drawing; collinear points give zero and
            // count as Counterclockwise.
            double crossMult = v1.X * v2.Y - v1.Y * v2.X;
            if (crossMult > 0)
            {
                return SweepDirection.Clockwise;
            }
            else
            {
                return SweepDirection.Counterclockwise;
            }
        }

        public RectangleF Rect
        {
            get
            {
                var center = Center;
                return new RectangleF(center.X - Radius, Center.Y - Radius, Radius * 2, Radius * 2);
            }
        }
    }
}
