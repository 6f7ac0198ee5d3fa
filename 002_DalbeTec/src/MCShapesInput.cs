/*
 * Pairs shape inputs with bar inputs; both lists start null.
 */
using System.Collections.Generic;
namespace DalbeTec
{
    public class MCShapesInput
    {
        public List<CadShapeInput> shapes;
        public List<CadBarInput> bars;
        public MCShapesInput() { }
    }
}
