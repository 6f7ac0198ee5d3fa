/*
 * Static Convert overloads copy CAD shape and bar inputs and DalbeTec material objects into the
 * matching MC input types, one overload per source type, so the compiler picks the mapping from
 * the argument's static type. Each overload creates a fresh MC object, assigns its members one by
 * one and returns it. Nothing is shared between calls and no call order is needed. Vertex and
 * strain–stress collections are rebuilt element by element, while every other member, including
 * includedShapes, is assigned directly.
 */
using DalbeTec;
using System;
using System.Collections.Generic;

namespace EvvaVia
{
    public static class OutputDataBridge
    {
        public static MC.ShapeInput Convert(CadShapeInput shape)
        {
            MC.ShapeInput result = new MC.ShapeInput();

            result.includedShapes = shape.includedShapes;
            result.isMain = shape.isMain;
            result.isVoid = shape.isVoid;
            result.materialName = shape.materialName;
            result.materialType = shape.materialType;
            result.shapeName = shape.shapeName;
            result.shapeType = shape.shapeType;

            // Each vertex becomes a new MC.TPoint built from its X and Y, in the same order. The
            // loop adds to result.vertices, so it needs that list to exist once MC.ShapeInput is
            // constructed, and it needs shape.vertices to be non-null.
            foreach (var item in shape.vertices)
            {
                result.vertices.Add(new MC.TPoint(item.X, item.Y));
            }

            return result;
        }

        public static MC.BarInput Convert(CadBarInput bar)
        {
            MC.BarInput result = new MC.BarInput();
            result.barArea = bar.barArea;
            result.barName = bar.barName;
            result.materialName = bar.materialName;
            result.materialType = bar.materialType;
            result.prestrain = bar.prestrain;
            result.x = bar.x;
            result.y = bar.y;

            return result;
        }

        
        public static MC.ConfinedConcreteRectangular Convert(DalbeTec.Material.MaterialConfinedConcreteRect matOld)
        {
            MC.ConfinedConcreteRectangular result = new MC.ConfinedConcreteRectangular();

            result.As = matOld.As;
            result.bc = matOld.Bc;
            // Simple is compared with true, which compiles whether Simple is bool or bool?; if it
            // is a nullable whose value is null, the result is false.
            result.detailedConfinemnt = matOld.Simple == true ? true : false;
            result.esu = matOld.Esu;
            result.fc = matOld.Fc;
            result.ft = matOld.Ft;
            result.fyh = matOld.Fyh;
            // Source and target names differ here (Dc to hc, Xratio to rox, Yratio to roy, Sclear
            // to s_clr), so a new member has to be matched by meaning rather than by name.
            result.hc = matOld.Dc;
            result.inputCoefficient = matOld.InputKe;
            result.name = matOld.Name;
            result.rox = matOld.Xratio;
            result.roy = matOld.Yratio;
            result.s_clr = matOld.Sclear;
            result.transType = matOld.TransType;
            result.wi = matOld.Wi;

            return result;
        }

        public static MC.ConfinedConcreteCircular Convert(DalbeTec.Material.MaterialConfinedConcreteCir matOld)
        {
            MC.ConfinedConcreteCircular result = new MC.ConfinedConcreteCircular();
            result.As = matOld.As;
            result.Asp = matOld.Asp;
            // CreDia feeds coreDia and Ss feeds s; the other members follow the rectangular
            // overload.
            result.coreDia = matOld.CreDia;
            result.detailedConfinemnt = matOld.Simple == true ? true : false;
            result.esu = matOld.Esu;
            result.fc = matOld.Fc;
            result.ft = matOld.Ft;
            result.fyh = matOld.Fyh;
            result.inputCoefficient = matOld.InputKe;
            result.name = matOld.Name;
            result.s = matOld.Ss;
            result.s_clr = matOld.Sclear;
            result.transType = matOld.TransType;
            return result;

        }

        public static MC.PrestressingSteel Convert(DalbeTec.Material.MaterialPrestressingSteel matOld)
        {
            MC.PrestressingSteel result = new MC.PrestressingSteel();

            // esu is taken from Utms here, as in the API steel overload.
            result.esu = matOld.Utms;
            result.name = matOld.Name;
            // type is a pooled prefix followed by the text of matOld.Type, so renaming the source
            // type's values changes the stored string.
            result.type = Singletons.StringPool.ReadString(6462) + matOld.Type.ToString();
            return result;


        }

        public static MC.MildSteel Convert(DalbeTec.Material.MaterialMildSteel matOld)
        {
            MC.MildSteel result = new MC.MildSteel();
            result.barSize = matOld.BarSize;
            result.eh = matOld.StrainHardeningStrain;
            result.esu = matOld.UltimateTensileStrain;
            result.esy = matOld.YieldStrain;
            result.fu = matOld.UltimateTensileStress;
            result.fy = matOld.YieldStress;
            // The source member Steel supplies materialType.
            result.materialType = matOld.Steel;
            result.name = matOld.Name;

            return result;

        }

        public static MC.UserDefined Convert(DalbeTec.Material.MaterialUserDefined matOld)
        {
            MC.UserDefined result = new MC.UserDefined();
            result.name = matOld.Name;
            // A new list is assigned here, unlike the vertex loop that adds to an existing one.
            // Each Items entry becomes one (Strain, Stress) pair in source order, and an empty
            // Items gives an empty list.
            result.strainStress =  new List<KeyValuePair<double, double>>();

            foreach (var item in matOld.Items)
            {
                result.strainStress.Add(new KeyValuePair<double, double>(item.Strain, item.Stress));
            }

            return result;
        }

        public static MC.BiLinear Convert(DalbeTec.Material.MaterialBilinearSteel matOld)
        {
            MC.BiLinear result = new MC.BiLinear();

            result.esu = matOld.UltimateStrain;
            result.fu = matOld.UltimateStress;
            result.fy = matOld.YieldStress;
            // Modulus maps to moe; the other members keep their names apart from case.
            result.moe = matOld.Modulus;
            result.name = matOld.Name;

            return result;

        }

        public static MC.APISteel Convert(DalbeTec.Material.MaterialAPIPipeSteel matOld)
        {
            MC.APISteel result = new MC.APISteel();

            result.esu = matOld.Utms;
            result.name = matOld.Name;
            result.type = matOld.Type;

            return result;
        }

        

        public static MC.unConfinedConcrete Convert(DalbeTec.Material.MaterialUnconfinedConcrete matOld)
        {
            MC.unConfinedConcrete result = new MC.unConfinedConcrete();

            // Css maps to esp, Ccs to fc and Cts to ft.
            result.esp = matOld.Css;
            result.fc = matOld.Ccs;
            result.ft = matOld.Cts;
            result.name = matOld.Name;

            return result;
        }
    }
}
