/*
 * Builds stress-strain materials from the input lists, assembles shapes and bars into a section,
 * analyzes that section at input.axial, and post-processes the results. BuildMaterial turns each
 * input category into Material objects through SteelMaterial curve functions. Run then finds each
 * shape's and bar's material by name in that list before handing sections and bars to
 * MCSection.FinalAnalyze. UnitConvert rebuilds an MCOutput with its dimensioned values passed
 * through a converter, and MouseCalculate reads one result step to get the strain at a chosen
 * height.
 */
using System.Collections.Generic;

namespace MC
{
    public class Analyze
    {
        /// <summary>
        /// Materials are appended in a fixed category order: unconfined, circular confined,
        /// rectangular confined, prestressing, mild steel, user-defined, bilinear, then API. Run's
        /// name lookup stops at the first match, so when two materials share a name, the one
        /// earlier in this order wins.
        /// </summary>
        public static List<Material> BuildMaterial(MCInput input)
        {
            List<Material> result = new List<Material>();
            //get unconfined concrete
            foreach (unConfinedConcrete userUConc in input.UnconfinedConcreteList)
            {
                // The empty list created here is replaced by the curve that the SteelMaterial call
                // returns; the same pattern repeats in the loops below.
                var strainStress = new List<KeyValuePair<double, double>>();
                strainStress = SteelMaterial.UnConfinedConcrete(userUConc.fc, userUConc.ft, userUConc.esp);
                result.Add(Material.ReturnMaterial(strainStress, userUConc.name));
            }
            //get circular confined concrete
            foreach (ConfinedConcreteCircular uCconc in input.CircularConfinedConcreteList)
            {
                var strainStress = new List<KeyValuePair<double, double>>();
                {
                    strainStress = 
                        SteelMaterial.ConfinedConcreteCircular(
                        uCconc.fc, uCconc.ft, uCconc.Asp, uCconc.s, 
                        uCconc.fyh, uCconc.esu, uCconc.coreDia,
                        uCconc.transType, uCconc.detailedConfinemnt == true, 
                        uCconc.inputCoefficient, uCconc.s_clr, uCconc.As);
                    result.Add(Material.ReturnMaterial(strainStress, uCconc.name));
                }
            }
            //get rectangular confined concrete
            foreach (ConfinedConcreteRectangular uCconc in input.RectangularConfinedConcreteList)
            {
                var strainStress = new List<KeyValuePair<double, double>>();
                strainStress = SteelMaterial.ConfinedConcreteRectangular(uCconc.fc, uCconc.ft, uCconc.fyh, uCconc.esu, uCconc.rox, uCconc.roy,
                    uCconc.detailedConfinemnt == true, uCconc.inputCoefficient, uCconc.bc, uCconc.hc, uCconc.As, uCconc.s_clr, uCconc.wi);
                result.Add(Material.ReturnMaterial(strainStress, uCconc.name));
            }
            //get ps steel
            foreach (PrestressingSteel userPS in input.PrestressingSteelList)
            {
                var strainStress = new List<KeyValuePair<double, double>>();
                {
                    // The modulus defaults to 200000, and only a type string exactly equal to
                    // "Type I" changes it, because string.Equals is ordinal and case-sensitive.
                    double es = 200000;
                    //if itipo is 1 el is 206843 mpa
                    if (userPS.type.Equals("Type I"))
                    {
                        es = 206843.0;
                    }
                    strainStress = SteelMaterial.PrestressingSteel(es, userPS.esu);
                    result.Add(Material.ReturnMaterial(strainStress, userPS.name));
                }
            }
            //get reinforcement
            foreach (MildSteel userRS in input.MildSteelList)
            {
                var strainStress = new List<KeyValuePair<double, double>>();
                {
                    strainStress = SteelMaterial.TrilinearSteel(userRS.fu, userRS.fy, userRS.esy, userRS.eh, userRS.esu);
                    result.Add(Material.ReturnMaterial(strainStress, userRS.name));
                }
            }
            //get user defined material
            foreach (UserDefined user in input.UserDefinedCurveList)
            {
                // User-defined curves are used as given, with no generation step.
                result.Add(Material.ReturnMaterial(user.strainStress, user.name));
            }
            //get bilinear material
            foreach (BiLinear bila in input.BiLinearCurveList)
            {
                var strainStress = new List<KeyValuePair<double, double>>();
                strainStress = SteelMaterial.BilinearSteel(bila.moe, bila.fy, bila.fu, bila.esu);
                result.Add(Material.ReturnMaterial(strainStress, bila.name));
            }
            foreach (APISteel aPI in input.api)
            {
                var strainStress = new List<KeyValuePair<double, double>>();
                // API steel curves are generated from aPI.type and aPI.esu alone.
                strainStress = SteelMaterial.APISteel(aPI.type, aPI.esu);
                result.Add(Material.ReturnMaterial(strainStress, aPI.name));
            }
            return result;
        }
        
        /// <summary>
        /// Materials must be built before shapes and bars, because both are matched to them by
        /// name. The finished section is analyzed once, at input.axial.
        /// </summary>
        public static MCOutput Run (MCInput input)
        {
            //build materials
            List<Material> matList = new List<Material>();
            matList = BuildMaterial(input);
            //Get Section
            List<Section> secList = new List<Section>();
            List<Bar> barList = new List<Bar>();
            foreach (ShapeInput shapeInput in input.shapes)
            {
                //match materials to shaduplicks
                string matName = shapeInput.materialName;
                // Location stays -1 when no material name matches, and that selects the
                // placeholder branch below.
                int Location = -1;
                int i = 0;
                while (i < matList.Count)
                {
                    if (matList[i].matName == matName)
                    {
                        Location = i;
                        break;
                    }
                    i = i + 1;
                }
                //end match materials to shaduplicks
                if (Location != -1)
                {
                    Section sec = new Section(shapeInput.shapeName, matList[Location], new UPolygon(shapeInput.vertices), shapeInput.isMain, shapeInput.isVoid, shapeInput.includedShapes);
                    secList.Add(sec);
                }
                else
                {
                    //define and create circle material
                    List<KeyValuePair<double, double>> cstrainStress = new List<KeyValuePair<double, double>>();
                    // The placeholder curve has zero stress at strains 0 and 0.003. The shape
                    // therefore keeps its geometry in the section but contributes no stress over
                    // that strain range.
                    cstrainStress.Add(new KeyValuePair<double, double>(0, 0));
                    cstrainStress.Add(new KeyValuePair<double, double>(0.003, 0));
                    Section sec = new Section(shapeInput.shapeName, Material.ReturnMaterial(cstrainStress, "cir"), new UPolygon(shapeInput.vertices), shapeInput.isMain, shapeInput.isVoid, shapeInput.includedShapes);
                    secList.Add(sec);
                }
            }
            //bars
            foreach (BarInput barInput in input.bars)
            {
                //match materials to shaduplicks
                string matName = barInput.materialName;
                // Unlike the shape lookup, this one starts at 0, so a bar whose material name is
                // not found takes the first material in matList.
                int Location = 0;
                int i = 0;
                while (i < matList.Count)
                {
                    if (matList[i].matName == matName)
                    {
                        Location = i;
                        break;
                    }
                    i = i + 1;
                }
                //end match materials to shaduplicks
                Bar bar = new Bar(barInput.barName, barInput.barArea, barInput.prestrain, barInput.x, barInput.y, matList[Location]);
                barList.Add(bar);
            }
            MCSection mCSection = new MCSection(secList, barList);
            // The MCOutput comes back in the input's units; UnitConvert can be applied to it
            // afterwards.
            return mCSection.FinalAnalyze(input.axial);
        }

        /// <summary>
        /// Builds a new MCOutput instead of changing result. Length, area, inertia, force, moment,
        /// curvature and stress values go through the converter. Strains, counts, names, prestrain
        /// and the reinforcement ratio are dimensionless or text, so they are assigned unchanged.
        /// </summary>
        public static MCOutput UnitConvert(string fromUnit, string toUnit, MCOutput result)
        {
            UnitConvert convert = new UnitConvert(fromUnit, toUnit);
            MCOutput output = new MCOutput();
            output.area = convert.Area(result.area);
            output.cgx = convert.Length(result.cgx);
            output.cgy = convert.Length(result.cgy);
            output.moi = convert.Inertia(result.moi);
            output.numMat = result.numMat;
            output.numShapes = result.numShapes;
            output.numBars = result.numBars;
            output.barArea = convert.Area(result.barArea);
            output.reinfRatio = result.reinfRatio;
            output.axial = convert.Force(result.axial);
            // Each step's shape and bar outputs are rebuilt one by one and added in their original
            // order, so indexes match between result and output.
            foreach (SectionOutput sectionOutput in result.secOutput)
            {
                SectionOutput secOut = new SectionOutput();
                secOut.moment = convert.Moment(sectionOutput.moment);
                secOut.curvature = convert.Curvature(sectionOutput.curvature);
                secOut.na = convert.Length(sectionOutput.na);
                secOut.topStrain = sectionOutput.topStrain;
                secOut.botStrain = sectionOutput.botStrain;
                //start to convert shape output
                foreach (ShapeOutput shapeOutput in sectionOutput.so)
                {
                    ShapeOutput so = new ShapeOutput();
                    so.shapeName = shapeOutput.shapeName;
                    so.materialName = shapeOutput.materialName;
                    so.topStrain = shapeOutput.topStrain;
                    so.botStrain = shapeOutput.botStrain;
                    so.topStress = convert.Stress(shapeOutput.topStress);
                    so.botStress = convert.Stress(shapeOutput.botStress);
                    so.topCoord = convert.Length(shapeOutput.topCoord);
                    so.botCoord = convert.Length(shapeOutput.botCoord);
                    secOut.so.Add(so);
                }
                //end convert shape output
                //start convert bar output
                foreach (BarOutput barOutput in sectionOutput.bo)
                {
                    BarOutput bo = new BarOutput();
                    bo.barName = barOutput.barName;
                    bo.materialName = barOutput.materialName;
                    bo.barArea = convert.Area(barOutput.barArea);
                    bo.prestrain = barOutput.prestrain;
                    bo.x = convert.Length(barOutput.x);
                    bo.y = convert.Length(barOutput.y);
                    bo.strain = barOutput.strain;
                    bo.stress = convert.Stress(barOutput.stress);
                    secOut.bo.Add(bo);
                }
                //end convert bar output
                output.secOutput.Add(secOut);
            }
            return output;
        }

        /// <summary>
        /// The top coordinate comes from the first shape output of the step, so so.so must hold at
        /// least one entry.
        /// </summary>
        public static MouseResult MouseCalculate(SectionOutput so, double y)
        {
            MouseResult result = new MouseResult();
            result.topY = so.so[0].topCoord;
            // deltaY is positive when y lies below topY; for example, topY 500 and y 450 give 50.
            result.deltaY = result.topY - y;
            // Two points fix the strain line: (topY, topStrain), and zero strain at the neutral
            // axis, topY - na. ColinearTriangle is then evaluated at y. For example, topY 500 and
            // na 100 put the zero-strain point at 400.
            result.strain = SteelMaterial.ColinearTriangle(result.topY, so.topStrain, result.topY - so.na, 0, y);
            return result;
        }

    }
}
