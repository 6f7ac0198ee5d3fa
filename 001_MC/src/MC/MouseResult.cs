/*
 * Carries three public doubles, topY, deltaY and strain, all starting at zero.
 */
using System.Windows.Forms;

namespace MC
{
    public class MouseResult
    {
        public double topY;
        public double deltaY;
        public double strain;
        public MouseResult()
        {
        }
    }
}
