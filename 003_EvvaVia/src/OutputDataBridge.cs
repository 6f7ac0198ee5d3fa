using DalbeTec;
using System;
using System.Collections.Generic;

namespace EvvaVia
{
    public static class OutputDataBridge
    {
        /// <summary>
        /// Copies a CAD shape into the engine's shape input, field by field, and rebuilds each
        /// vertex as an engine point.
        /// </summary>
        public static Calculation.ShapeInput Convert(CadShapeInput shape)
        {
            Calculation.ShapeInput result = new Calculation.ShapeInput();

            result.includedShapes = shape.includedShapes;
            result.isMain = shape.isMain;
            result.isVoid = shape.isVoid;
            result.materialName = shape.materialName;
            result.materialType = shape.materialType;
            result.shapeName = shape.shapeName;
            result.shapeType = shape.shapeType;

            foreach (var item in shape.vertices)
            {
                // Vertices are added in their original order, so the outline's winding and
                // sequence are kept.
                result.vertices.Add(new Calculation.Point2d(item.X, item.Y));
            }

            return result;
        }

        /// <summary>
        /// Copies a bar's area, position, prestrain and material reference unchanged.
        /// </summary>
        public static Calculation.BarInput Convert(CadBarInput bar)
        {
            Calculation.BarInput result = new Calculation.BarInput();
            result.barArea = bar.barArea;
            result.barName = bar.barName;
            result.materialName = bar.materialName;
            result.materialType = bar.materialType;
            result.prestrain = bar.prestrain;
            result.x = bar.x;
            result.y = bar.y;

            return result;
        }

        
        public static Calculation.ConfinedConcreteRectangular Convert(DalbeTec.Material.MaterialConfinedConcreteRect matOld)
        {
            Calculation.ConfinedConcreteRectangular result = new Calculation.ConfinedConcreteRectangular();

            result.As = matOld.As;
            result.bc = matOld.bc;
            // This maps only an exact true to true; if the source type allows null, null becomes
            // false.
            result.detailedConfinemnt = matOld.detailedConfinemnt == true ? true : false;
            result.esu = matOld.esu;
            result.fc = matOld.fc;
            result.ft = matOld.ft;
            result.fyh = matOld.fyh;
            result.hc = matOld.hc;
            result.inputCoefficient = matOld.inputCoefficient;
            result.name = matOld.name;
            result.rox = matOld.rox;
            result.roy = matOld.roy;
            result.s_clr = matOld.s_clr;
            result.transType = matOld.transType;
            result.wi = matOld.wi;

            return result;
        }

        public static Calculation.ConfinedConcreteCircular Convert(DalbeTec.Material.MaterialConfinedConcreteCir matOld)
        {
            Calculation.ConfinedConcreteCircular result = new Calculation.ConfinedConcreteCircular();
            result.As = matOld.As;
            result.Asp = matOld.Asp;
            result.coreDia = matOld.coreDia;
            result.detailedConfinemnt = matOld.detailedConfinemnt == true ? true : false;
            result.esu = matOld.esu;
            result.fc = matOld.fc;
            result.ft = matOld.ft;
            result.fyh = matOld.fyh;
            result.inputCoefficient = matOld.inputCoefficient;
            result.name = matOld.name;
            result.s = matOld.s;
            result.s_clr = matOld.s_clr;
            result.transType = matOld.transType;
            return result;

        }

        public static Calculation.PrestressingSteel Convert(DalbeTec.Material.MaterialPrestressingSteel matOld)
        {
            Calculation.PrestressingSteel result = new Calculation.PrestressingSteel();

            result.esu = matOld.esu;
            result.name = matOld.name;
            // The engine type name is a pooled prefix followed by the source type's text form.
            result.type = Singletons.StringPool.ReadString(6462) + matOld.type.ToString();
            return result;


        }

        public static Calculation.MildSteel Convert(DalbeTec.Material.MaterialMildSteel matOld)
        {
            Calculation.MildSteel result = new Calculation.MildSteel();
            result.barSize = matOld.barSize;
            result.eh = matOld.eh;
            result.esu = matOld.esu;
            result.esy = matOld.esy;
            result.fu = matOld.fu;
            result.fy = matOld.fy;
            result.materialType = matOld.materialType;
            result.name = matOld.name;

            return result;

        }

        /// <summary>
        /// Builds the strain-stress table from the chart points, keyed by strain.
        /// </summary>
        public static Calculation.UserDefined Convert(DalbeTec.Material.MaterialUserDefined matOld)
        {
            Calculation.UserDefined result = new Calculation.UserDefined();
            result.name = matOld.name;
            result.strainStress =  new Dictionary<double, double>();

            foreach (var item in matOld.chart)
            {
                // Dictionary.Add throws ArgumentException when two chart points share the same
                // strain, so a chart with a repeated strain cannot be converted.
                result.strainStress.Add(item.strain, item.stress);
            }

            return result;
        }

        public static Calculation.BiLinear Convert(DalbeTec.Material.MaterialBilinearSteel matOld)
        {
            Calculation.BiLinear result = new Calculation.BiLinear();

            result.esu = matOld.esu;
            result.fu = matOld.fu;
            result.fy = matOld.fy;
            result.moe = matOld.moe;
            result.name = matOld.name;

            return result;

        }

        public static Calculation.APISteel Convert(DalbeTec.Material.MaterialAPIPipeSteel matOld)
        {
            Calculation.APISteel result = new Calculation.APISteel();

            result.esu = matOld.esu;
            result.name = matOld.name;
            result.type = matOld.type;

            return result;
        }

        

        /// <summary>
        /// The unconfined concrete copy carries only strength, tensile strength, strain and name.
        /// </summary>
        public static Calculation.unConfinedConcrete Convert(DalbeTec.Material.MaterialUnconfinedConcrete matOld)
        {
            Calculation.unConfinedConcrete result = new Calculation.unConfinedConcrete();

            result.esp = matOld.esp;
            result.fc = matOld.fc;
            result.ft = matOld.ft;
            result.name = matOld.name;

            return result;
        }
    }
}
