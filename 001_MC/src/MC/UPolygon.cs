/*
 * Computes a polygon's signed area, centroid, orientation, bounding box and second moment of area
 * about a horizontal axis through the centroid, all once in the constructor from the vertex list
 * and its TDoublePoint copy. The private area0, cx0 and cy0 shoelace helpers serve both the
 * constructor and Clip. Clip intersects two polygons through the Clipper library and returns a
 * Strip holding the area and area-weighted centroid. Rotate builds a new polygon, so every
 * property is recomputed, while SetClockWise and SetCounterClockWise reorder vertex in place and
 * change only the flag.
 */
using System;
using System.Collections.Generic;
using Clipper;

namespace MC
{
    public partial class UPolygon
    {
        private List<TPoint> FVertex;       // Point information of vertex
        /// <summary>
        /// Double copy built once by tvertex() in the constructor; later reversals of vertex do not
        /// reorder it.
        /// </summary>
        private List<TDoublePoint> FTVertex;

        private double  FCy;                //  y coordinate of center of mass
        private double  FCx;                //  x coordinate of center of mass
        private double  FArea;              //  Area of polygon
        private double  FMoi;               //  Moment of inertia about the center of mass
        private int     FNumVertex;         //  Number of vertices

        /// <summary>
        /// Bounding-box extremes, filled by the first loop of the constructor.
        /// </summary>
        private double  FTopCoord;
        private double  FBotCoord;
        private double  FLeftCoord;
        private double  FRightCoord;
        /// <summary>
        /// Set from the sign of the signed area: true when it is zero or positive.
        /// </summary>
        private bool    FClockwise;
    
        public UPolygon(List<TPoint> _vertex)
        {
            // The caller's list is copied, so later changes to it do not alter this polygon; an
            // empty list throws at vertex[0] below.
            vertex = new List<TPoint>(_vertex);
            numVertex = _vertex.Count;
            tVertex = tvertex();
            MomentOfInertia = 0;
            topCoord = vertex[0].y;
            botCoord = vertex[0].y;
            leftCoord = vertex[0].x;
            rightCoord = vertex[0].x;

            //	変数を初期化
            for (int i = 0; i < numVertex; i++)
            {
                if (vertex[i].y < botCoord) botCoord = vertex[i].y;
                if (vertex[i].y > topCoord) topCoord = vertex[i].y;
                if (vertex[i].x < leftCoord) leftCoord = vertex[i].x;
                if (vertex[i].x > rightCoord) rightCoord = vertex[i].x;
            }
            int loopMax = numVertex - 1;
            for (int i = 0; i < loopMax; i++)
            {
                // Accumulates the shoelace form of the second moment about the x-axis, (xi*yj -
                // yi*xj)*(yi^2 + yi*yj + yj^2), later divided by 12; for the unit square
                // (0,0),(1,0),(1,1),(0,1) the terms sum to 4, giving 1/3.
                MomentOfInertia = MomentOfInertia + (vertex[i].x * vertex[i + 1].y - vertex[i].y * vertex[i + 1].x)
                    * (Math.Pow(vertex[i].y, 2) + Math.Pow(vertex[i + 1].y, 2) + vertex[i].y * vertex[i + 1].y);
            }
            // Closing edge from the last vertex back to the first.
            MomentOfInertia = MomentOfInertia + (vertex[loopMax].x * vertex[0].y - vertex[loopMax].y * vertex[0].x)
                * (Math.Pow(vertex[loopMax].y, 2) + Math.Pow(vertex[0].y, 2) + vertex[loopMax].y * vertex[0].y);

            Area = area0(tVertex);
            CentroidX = cx0(tVertex);
            CentroidY = cy0(tVertex);
            // Vertex order only flips the sign of the sum, so Abs makes the result the same for
            // either order.
            MomentOfInertia = Math.Abs(MomentOfInertia / 12);

            if (Area >= 0) clockwise = true;
            else clockwise = false;

            // Orientation was read from the sign just above, before Abs discards it; the
            // parallel-axis shift below then moves the moment to the centroid, e.g. unit square
            // 1/3 - 1*0.5^2 = 1/12.
            Area = Math.Abs(Area);

            //	慣性モーメントの計算を修正する
            MomentOfInertia = MomentOfInertia - Area * Math.Pow(CentroidY, 2);
        }

        public List<TPoint> vertex
        {
            get { return FVertex; }
            private set { FVertex = value; }
        }

        public List<TDoublePoint> tVertex
        {
            get { return FTVertex; }
            private set { FTVertex = value; }
        }

        public double CentroidY
        {
            get { return FCy; }
            private set { FCy = value; }
        }

        public double CentroidX
        {
            get { return FCx; }
            private set { FCx = value; }
        }
        public double Area
        {
            get { return FArea; }
            private set { FArea = value; }
        }

        public double MomentOfInertia
        {
            get { return FMoi; }
            private set { FMoi = value; }
        }

        public int numVertex
        {
            get { return FNumVertex; }
            private set { FNumVertex = value; }
        }
        public double topCoord
        {
            get { return FTopCoord; }
            private set { FTopCoord = value; }
        }
        public double botCoord
        {
            get { return FBotCoord; }
            private set { FBotCoord = value; }
        }
        public double leftCoord
        {
            get { return FLeftCoord; }
            private set { FLeftCoord = value; }
        }
        public double rightCoord
        {
            get { return FRightCoord; }
            private set { FRightCoord = value; }
        }
        public bool clockwise
        {
            get { return FClockwise; }
            private set { FClockwise = value; }
        }
        /// <summary>
        /// Builds a fresh double list from the current vertex order on each call.
        /// </summary>
        private List<TDoublePoint> tvertex()
        {
            List<TDoublePoint> pl = new List<TDoublePoint>();
            foreach (TPoint tp in vertex)
            {
                pl.Add(new TDoublePoint((double)tp.x, (double)tp.y));
            }
            return pl;
        }
        /// <summary>
        /// Moves targetPoint along the line from basePoint by scaleFactor, using no polygon state:
        /// base (1,1), target (3,2), factor 2 give (5,3).
        /// </summary>
        public TPoint ScalePoint(TPoint targetPoint, TPoint basePoint, double scaleFactor)
        {
            double dx = targetPoint.x - basePoint.x;
            double dy = targetPoint.y - basePoint.y;

            double nx = dx * scaleFactor + basePoint.x;
            double ny = dy * scaleFactor + basePoint.y;

            TPoint p = new TPoint(nx, ny);
            return p;

        }

        /// <summary>
        /// Signed shoelace area, with the closing edge added after the loop; the unit square in the
        /// order above gives +1.
        /// </summary>
        private static double area0(List<TDoublePoint> tp)
        {
            int n = tp.Count - 1;
            double a = 0;
    
   	        for (int i = 0; i < n; i++) {
		        a = a + tp[i].x * tp[i + 1].y - tp[i + 1].x * tp[i].y;
            }
	        a = a + tp[n].x * tp[0].y - tp[0].x * tp[n].y;
            return a * 0.5;
        }
        /// <summary>
        /// Shoelace first moment divided by 6 times the signed area; the signs cancel, so either
        /// orientation gives the same x, but a zero-area ring gives a non-finite result.
        /// </summary>
        private static double cx0(List<TDoublePoint> tp)
        {
            int n = tp.Count - 1;
            double a = 0.0;

   	        for (int i = 0; i < n; i++) {
		        a = a + (tp[i].x + tp[i + 1].x) * (tp[i].x * tp[i + 1].y - tp[i + 1].x * tp[i].y);
            }
   	        a = a + (tp[n].x + tp[0].x) * (tp[n].x * tp[0].y - tp[0].x * tp[n].y);
   	        return a / 6 / area0(tp);
        }
        /// <summary>
        /// Same as cx0 for the y coordinate.
        /// </summary>
        private static double cy0(List<TDoublePoint> tp)
        {
            int n = tp.Count - 1;
            double a = 0.0;

   	        for (int i = 0; i < n; i++) {
		        a = a + (tp[i].y + tp[i + 1].y) * (tp[i].x * tp[i + 1].y - tp[i + 1].x * tp[i].y);
            }
   	        a = a + (tp[n].y + tp[0].y) * (tp[n].x * tp[0].y - tp[0].x * tp[n].y);
   	        return a / 6 / area0(tp);
        }
        /// <summary>
        /// Reverses vertex in place only when the flag differs; tVertex and the computed properties
        /// are left as they are.
        /// </summary>
        public void SetClockWise()
        {
            if (!clockwise)
                vertex.Reverse();
            FClockwise = true;
        }
        public void SetCounterClockWise()
        {
            if (clockwise)
                vertex.Reverse();
            FClockwise = false;
        }
        /// <summary>
        /// Clip rebuilds both double lists from the current vertex order rather than using tVertex,
        /// then keeps only the intersection of the two polygons.
        /// </summary>
        public Strip Clip(UPolygon clipper)
        {
            TClipper clipPath = new TClipper();
            clipPath.AddPolygon(this.tvertex(), TPolyType.ptSubject);
            clipPath.AddPolygon(clipper.tvertex(), TPolyType.ptClip);
            List<List<TDoublePoint>> resultStrip = new List<List<TDoublePoint>>();
            clipPath.Execute(TClipType.ctIntersection, resultStrip); //execute the clip operation

            double lArea = 0;
            double lCxSum = 0.0;
            double lCySum = 0.0;
            double lCx = 0.0;
            double lCy = 0.0;

            double area, cx, cy;
            // Areas are summed with their sign, so pieces of opposite orientation offset each
            // other; pieces of area 2 and 6 with centroid x 1 and 5 give x = (2*1+6*5)/8 = 4.
            foreach (List<TDoublePoint> dsp in resultStrip)
            {
                 area = area0(dsp);
                 cx = cx0(dsp);
                 cy = cy0(dsp);
                 lArea = lArea + area;
                 lCxSum = lCxSum + area * cx;
                 lCySum = lCySum + area * cy;
            }
            // With no overlap lArea stays 0 and the centroid is reported as (0,0).
            if (lArea != 0)
            {
                lCx = lCxSum / lArea;
                lCy = lCySum / lArea;
            }
            Strip rStrip = new Strip(lArea, lCx, lCy);
            return rStrip;
        }
 
        /// <summary>
        /// Returns a new polygon and leaves this one unchanged, so all properties are recomputed
        /// for the rotated vertices.
        /// </summary>
        public UPolygon Rotate(TPoint basePoint, double theta)
        {
            List<TPoint> nvertex = new List<TPoint>();
            foreach (TPoint p in vertex)
                nvertex.Add(TPoint.rotatePoint(p, basePoint, theta));
            UPolygon ups = new UPolygon(nvertex);
            return ups;
        }
    }
}
