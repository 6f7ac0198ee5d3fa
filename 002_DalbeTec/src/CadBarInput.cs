/*
 * Plain field holder for one bar: its name, area, prestrain, x and y position, and material name
 * and type.
 */
using System;
namespace DalbeTec
{
    /// <summary>
    /// 单根钢筋的输入数据，用于批量输入
    /// </summary>
    public class CadBarInput
    {
        public String barName;
        public Double barArea, prestrain, x, y;
        public String materialName, materialType;

        public CadBarInput()
        { }
    }
}
