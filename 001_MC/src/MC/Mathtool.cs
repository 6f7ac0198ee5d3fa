using System;
using Support;

namespace MC
{
    public partial class Mathtool
    {
        /// <summary>
        /// Inch화 mm
        /// </summary>
        public static double InchToMm()
        {
            // Takes no value and converts nothing; it returns only the factor read from the table,
            // and the five methods below work the same way.
            return BinaryTableReader.ReadDouble(1400);
        }
        /// <summary>
        /// mm화 inch
        /// </summary>
        public static double MMtoINCH()
        {
            return BinaryTableReader.ReadDouble(1408);
        }

        /// <summary>
        /// ksi화 MPa
        /// </summary>
        public static double KsiToMpa()
        {
            return BinaryTableReader.ReadDouble(1416);
        }

        /// <summary>
        /// MPa화 ksi
        /// </summary>
        public static double MpaToKsi()
        {
            return BinaryTableReader.ReadDouble(1424);
        }

        /// <summary>
        /// kip화 kN
        /// </summary>
        public static double KipToKn()
        {
            return BinaryTableReader.ReadDouble(1432);
        }
        /// <summary>
        /// kN화 kip
        /// </summary>
        public static double KnToKip()
        {
            return BinaryTableReader.ReadDouble(1440);
        }

        /// <summary> 
        /// List<T> 중에서 중복된것을 제거 
        /// </summary> 
        /// <param name="myList">중복을 제거할 리스트</param> 
        public static System.Collections.Generic.List<T> RemDup<T>(System.Collections.Generic.List<T> myList)
        {
            // Keeps the first occurrence of each item in input order, using the type's default
            // equality. Contains scans the whole result each time, so cost grows with the square
            // of the length.
            System.Collections.Generic.List<T> noDups = new System.Collections.Generic.List<T>();
            foreach (T Str in myList)
            {
                if (!noDups.Contains(Str)) noDups.Add(Str);
            }
            return noDups;
        }

        public static double Interpolate(double x1, double y1, double x2, double y2, double x)
        {
            // Only exact equality is rejected, since equal x values would divide by zero.
            if (x1 == x2) throw new MC.CalculationException(StringTableReader.ReadString(1822));
            // Values of x outside x1..x2 extrapolate along the same line. Example: (0,0) to
            // (10,100) at x=2.5 gives 25.
            return (y2 - y1) * (x - x1) / (x2 - x1) + y1;
        }

        /// <summary>
        /// 좌표회전 (2차원 평면상에서 theta만큼 회전하는 기본 행렬을
        /// (targetPoint - basePoint)에 곱셈한 후 다시 basePoint를 더해준다. 
        /// </summary> 
        /// <param name="targetPoint">회전할 데이터가 있는 점</param> 
        /// <param name="basePoint">회전의 기준점</param> 
        /// <param name="theta">회전할 각도(rad)</param> 
        /// <returns>회전된 결과</returns> 
        public static TPoint RotatePoint(TPoint targetPoint, TPoint basePoint, double theta)
        {
            // With y pointing up, a positive theta turns counter-clockwise. Example: (2,1) about
            // (1,1) by π/2 gives (1,2).
            double x = (Math.Cos(theta) * (targetPoint.X - basePoint.X)
                - Math.Sin(theta) * (targetPoint.Y - basePoint.Y)) + basePoint.X;

            double y = (Math.Sin(theta) * (targetPoint.X - basePoint.X)
                + Math.Cos(theta) * (targetPoint.Y - basePoint.Y)) + basePoint.Y;

            TPoint p = new TPoint(x, y);
            return p;
        }



    }


    /// <summary>
    /// Description of CalculationException.
    /// </summary>
    public class CalculationException : Exception
    {
        public CalculationException(string message) : base(message)
        {
        }
    }
}
