/*
 * Fills the form's material property text boxes from the grade and shape chosen in the two combo
 * boxes, using pooled strings and embedded integer data. FillMaterialProperties first writes
 * default values, then looks up the grade's index in one of two static tables. It chooses the
 * table by whether the shape matches one pooled string. ApplyGradeValues uses that index to set or
 * blank the boxes. One grade then has two values passed through a stress conversion into the
 * form's unit system. The tables are built lazily on first use and are shared by every instance of
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MC;
using Singletons;

using DalbeTec;

namespace EvvaVia
{
    public partial class FrmMaterialMildSteel : FrmMaterialBase
    {
        /// <summary>
        /// Pooled string ids of the twelve grade names, used as dictionary keys in this order; the
        /// value read for key i sits at position i in the embedded data.
        /// </summary>
        private static readonly int[] gradeKeyIds = { 258, 263, 268, 273, 278, 283, 288, 293, 300, 307, 314, 321 };
        /// <summary>
        /// Lazily built lookup used only when the shape matches the pooled string at 239; it stays
        /// null until first needed.
        /// </summary>
        private static Dictionary<string, int> dicShapeGradeIndex;
        private static Dictionary<string, int> dicGradeIndex;

        /// <summary>
        /// Value ids step by 4, so with iFirstValueId 212 the third key (i = 2) reads id 220. Add
        /// throws if two pooled keys read as the same string.
        /// </summary>
        private static Dictionary<string, int> BuildGradeIndex(int iCapacityId, int iFirstValueId)
        {
            Dictionary<string, int> dicIndex = new Dictionary<string, int>(EmbeddedDataReader.ReadInt(iCapacityId));
            for (int i = 0; i < gradeKeyIds.Length; i++)
            {
                dicIndex.Add(StringPool.ReadString(gradeKeyIds[i]), EmbeddedDataReader.ReadInt(iFirstValueId + 4 * i));
            }
            return dicIndex;
        }

        /// <summary>
        /// The two modulus ids choose between values per table. Index 11 clears all five boxes, and
        /// an index outside 0 to 11 changes nothing.
        /// </summary>
        private void ApplyGradeValues(int iGradeIndex, int iLowModulusId, int iHighModulusId)
        {
            switch (iGradeIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    fourthPropertyBox.Text = StringPool.ReadString(332);
                    elasticModulusTextBox.Text = StringPool.ReadString(iLowModulusId);
                    break;
                case 6:
                    fourthPropertyBox.Text = StringPool.ReadString(352);
                    elasticModulusTextBox.Text = StringPool.ReadString(iLowModulusId);
                    break;
                case 7:
                    fourthPropertyBox.Text = StringPool.ReadString(365);
                    elasticModulusTextBox.Text = StringPool.ReadString(iLowModulusId);
                    break;
                case 8:
                    fourthPropertyBox.Text = StringPool.ReadString(365);
                    elasticModulusTextBox.Text = StringPool.ReadString(iHighModulusId);
                    break;
                case 9:
                    fourthPropertyBox.Text = StringPool.ReadString(387);
                    elasticModulusTextBox.Text = StringPool.ReadString(iHighModulusId);
                    break;
                case 10:
                    fourthPropertyBox.Text = StringPool.ReadString(400);
                    elasticModulusTextBox.Text = StringPool.ReadString(iHighModulusId);
                    break;
                case 11:
                    fourthPropertyBox.Text = "";
                    elasticModulusTextBox.Text = "";
                    heightTextBox.Text = "";
                    firstPropertyBox.Text = "";
                    densityBox.Text = "";
                    break;
                default:
                    break;
            }
        }

        private void FillMaterialProperties()
        {
            int iGradeIndex;
            string sGrade = gradeComboBox.Text;
            string sShape = shapeComboBox.Text;
            // These defaults are written before any lookup, so a grade that is null or missing
            // from the table leaves them in place.
            heightTextBox.Text = StringPool.ReadString(216);
            firstPropertyBox.Text = StringPool.ReadString(221);
            densityBox.Text = StringPool.ReadString(226);

            if (sShape == StringPool.ReadString(239))
            {
                if (sGrade != null)
                {
                    if (dicShapeGradeIndex == null)
                    {
                        dicShapeGradeIndex = BuildGradeIndex(208, 212);
                    }
                    if (dicShapeGradeIndex.TryGetValue(sGrade, out iGradeIndex))
                    {
                        // This table passes 343 and 378 as its modulus ids; the other branch
                        // passes 378 and 411.
                        ApplyGradeValues(iGradeIndex, 343, 378);
                    }
                }
            }
            else if (sGrade != null)
            {
                if (dicGradeIndex == null)
                {
                    dicGradeIndex = BuildGradeIndex(260, 264);
                }
                if (dicGradeIndex.TryGetValue(sGrade, out iGradeIndex))
                {
                    ApplyGradeValues(iGradeIndex, 378, 411);
                }
            }

            // This runs after ApplyGradeValues, so the parse fails and no conversion is made if
            // that call blanked the boxes.
            double dFirst;
            double dHeight;
            // The pooled string at 321 is also the last entry of gradeKeyIds. A box that fails to
            // parse skips the conversion entirely.
            if (sGrade == StringPool.ReadString(321) && double.TryParse(firstPropertyBox.Text, out dFirst) && double.TryParse(heightTextBox.Text, out dHeight))
            {
                // Converts from the unit system stored in embedded data to the form's current
                // unitSystem.
                UnitConvert cUnitConvert = new UnitConvert(UnitKey((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(312)), UnitKey(unitSystem));
                firstPropertyBox.Text = cUnitConvert.Stress(dFirst).ToString();
                heightTextBox.Text = cUnitConvert.Stress(dHeight).ToString();
            }
        }
    }
}
