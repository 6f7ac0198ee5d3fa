/*
 * Finds the circular arc that joins two points for a given sweep angle, sweep direction and
 * small-or-large choice, and keeps the result in Arc. Setting any of the three arc options
 * recomputes Arc at once, but setting PtFrom or PtTo does not, so callers must call Refresh
 * afterwards. The computation puts one candidate center on the chord's perpendicular bisector. It
 * mirrors that center through the chord midpoint to get a second candidate. It then returns
 * whichever candidate Arc reports as having the requested size.
 */
using System;
using System.Drawing;

namespace DalbeTec
{
    public class ArcWidth2Points
    {
        private SmallOrLargeArc _SmallOrLargeArc;
        private double _SweepAngle = 60;
        private SweepDirection _SweepDirection = SweepDirection.Counterclockwise;

        public ArcWidth2Points(PointF ptFrom, PointF ptTo)
        {
            PtFrom = ptFrom;
            PtTo = ptTo;
            GetCenterPoint();
        }

        /// <summary>
        /// Leaves Arc unset until a setter or Refresh runs the computation.
        /// </summary>
        public ArcWidth2Points()
        {
        }

        public PointF PtFrom { get; set; }

        public PointF PtTo { get; set; }

        public double SweepAngle
        {
            get { return _SweepAngle; }
            set
            {
                _SweepAngle = value;
                GetCenterPoint();
            }
        }

        public SweepDirection SweepDirection
        {
            get { return _SweepDirection; }
            set
            {
                _SweepDirection = value;
                GetCenterPoint();
            }
        }

        public SmallOrLargeArc SmallOrLargeArc
        {
            get { return _SmallOrLargeArc; }
            set
            {
                _SmallOrLargeArc = value;
                GetCenterPoint();
            }
        }

        public Arc Arc { get; internal set; }

        public void Refresh()
        {
            GetCenterPoint();
        }

        private void GetCenterPoint()
        {
            Arc = GetCenterPoint(PtFrom, PtTo, _SweepAngle, _SweepDirection, _SmallOrLargeArc);
        }
        private Arc GetCenterPoint(PointF ptFrom, PointF ptTo, double sweepAngle, SweepDirection sweepDirection, SmallOrLargeArc smallOrLargeArc)
        {
            PointF ptCenter1 = PointF.Empty;
            PointF ptCenter2 = PointF.Empty;
            ptCenter1 = PointF.Empty;
            // The center lies (d/2)/tan(θ/2) from the chord midpoint. From (0,0) to (2,0) at 60°,
            // d = 2 and dis = 1/tan 30° ≈ 1.732, so the center is (1, 1.732) and the radius is 2.
            double angle = sweepAngle * Math.PI / 180;
            PointF ptMiddle = new PointF((ptFrom.X + ptTo.X) / 2, (ptFrom.Y + ptTo.Y) / 2);
            double d = Math.Sqrt(Math.Pow(ptFrom.X - ptTo.X, 2) + Math.Pow(ptFrom.Y - ptTo.Y, 2));

            if (ptFrom.Y == ptTo.Y)
            {
                float dx = Convert.ToSingle(d / 2 / Math.Tan(angle / 2));
                ptCenter1 = new PointF(ptMiddle.X, ptMiddle.Y + dx);
            }
            else if (ptFrom.X == ptTo.X)
            {
                float dy = Convert.ToSingle(d / 2 / Math.Tan(angle / 2));
                ptCenter1 = new PointF(ptMiddle.X + dy, ptMiddle.Y);
            }
            else
            {
                // k is the chord's X change over its Y change. The offset (dis·cos α, dis·sin α),
                // with α = atan|k| and the X sign taken from k, is perpendicular to the chord and
                // always lies on its +Y side, as in the horizontal case.
                double k = (ptFrom.X - ptTo.X) / (ptFrom.Y - ptTo.Y);
                double alpha = Math.Atan(Math.Abs(k));

                double dis = d / 2 / Math.Tan(angle / 2);
                float dx1 = Convert.ToSingle(dis * Math.Cos(alpha));
                float dy1 = Convert.ToSingle(dis * Math.Sin(alpha));

                if (k > 0)
                {
                    ptCenter1 = new PointF(ptMiddle.X - dx1, ptMiddle.Y + dy1);
                }
                else
                {
                    ptCenter1 = new PointF(ptMiddle.X + dx1, ptMiddle.Y + dy1);
                }
            }

            // The second candidate is the first one reflected through the midpoint, so (1, 1.732)
            // becomes (1, -1.732).
            ptCenter2 = new PointF(ptMiddle.X * 2 - ptCenter1.X, ptMiddle.Y * 2 - ptCenter1.Y);
            Arc ac1 = new Arc(ptCenter1, ptFrom, ptTo, sweepDirection);
            Arc ac2 = new Arc(ptCenter2, ptFrom, ptTo, sweepDirection);

            // Whenever ac1 does not match the requested size, ac2 is returned without being
            // checked.
            if (ac1.SmallOrLargeArc == smallOrLargeArc)
            {
                return ac1;
            }
            return ac2;
        }
    }
}
