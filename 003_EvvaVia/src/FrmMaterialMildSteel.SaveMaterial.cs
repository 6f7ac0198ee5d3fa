/*
 * Saves the edits made on this form to the selected mild-steel material. SaveMaterial first checks
 * the trimmed name. The name must not be empty. A material in use may not be renamed, and the name
 * must be unique among the form's materials and among the names BuddyFrm reports. It then parses
 * five numbers and passes them to ValidateDimensions, which tests each against a range and against
 * the others. Only when every check passes does it convert the two stress values to kip-inch,
 * write all fields into the material, set Flag, isLoaded and possibly autoSaveEnabled, and call
 * RefreshMaterialList to redraw the list with the selection kept.
 */
using System;
using MC;
using DalbeTec;
using DalbeTec.Material;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Class FrmMaterialMildSteel.
    /// </summary>
    public partial class FrmMaterialMildSteel : FrmMaterialBase
    {
        /// <summary>
        /// Each rejection shows a message and returns before any property of the material is
        /// assigned, so a failed save leaves the material as it was.
        /// </summary>
        private void SaveMaterial(object sender, EventArgs e)
        {
            try
            {
                if (materialListBox.SelectedItem == null) return;
                // Trimming means a name of only spaces counts as empty, and surrounding spaces are
                // never stored.
                string titleName = materialNameBox.Text.Trim();
                #region 判断名称是否为空
                if (string.IsNullOrEmpty(titleName))
                {
                    MessageBox.Show(new LangProvider("图表名称不可为空", "Import_EX").Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    RefreshMaterialList2();
                    return;
                }
                #endregion 判断名称是否为空
                // The as cast gives null for an item of another type; the next line would then
                // throw, and the catch below shows that as a warning.
                MaterialMildSteel material = materialListBox.SelectedItem as MaterialMildSteel;
                // True when the material, under the name it had before the edit, is in use.
                bool editTitle = BuddyFrm.IsMaterialBeUsed(material.Name);
                #region 判断名称是否重复
                // A material in use cannot be renamed: the save stops here with a message and the
                // list is reloaded.
                if (titleName != material.Name)
                {
                    if (editTitle)
                    {
                        DialogResult result = MessageBox.Show(new LangProvider("图表名称重复 请重新输入", "Import_EX").Str,
                            OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        RefreshMaterialList2();
                        return;
                    }
                }
                #endregion 判断名称是否重复
                // Items are compared by reference, so the selected material is not counted as its
                // own duplicate; name comparison is exact and case-sensitive.
                foreach (MaterialMildSteel item in materials)
                    if (item != material && item.Name == titleName)
                    {
                        DialogResult result = MessageBox.Show(new LangProvider("图表名称不可以重复 请重新命名",
                            "Import_EX").Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        RefreshMaterialList2();
                        return;
                    }
                // Only a changed name is checked against BuddyFrm's list, so keeping the current
                // name passes even though that name is in the list. Unlike the checks above, this
                // one returns without reloading the list.
                if (material.Name != titleName)
                {
                    if (BuddyFrm.GetMaterialNames().Contains(titleName))
                    {
                        DialogResult result = MessageBox.Show(new LangProvider("表格设定没有任何更改", "Import_EX").Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                double firstValue = Convert.ToDouble(firstPropertyBox.Text);
                double height = Convert.ToDouble(heightTextBox.Text);
                double density = Convert.ToDouble(densityBox.Text);
                double fourthValue = Convert.ToDouble(fourthPropertyBox.Text);
                double elasticModulus = Convert.ToDouble(elasticModulusTextBox.Text);
                // ValidateDimensions shows its own message on failure, so this return is silent.
                if (!ValidateDimensions(height, density, elasticModulus, firstValue, fourthValue)) { return; }
                Flag = true;
                // Converts from the form's unit system to kip-inch, the opposite direction to the
                // limits in ValidateDimensions. Only the two stress values go through it; the
                // three strain values are stored as entered.
                UnitConvert unitConvert = new UnitConvert(UnitKey(unitSystem), UnitKey(UnitSystemWidthNexuiz.Kip_Inch));
                double convertedHeight = RoundValue(unitConvert.Stress(height));
                double convertedFirst = RoundValue(unitConvert.Stress(firstValue));
                // Field mapping: height becomes YieldStress, firstValue becomes
                // UltimateTensileStress, density becomes YieldStrain, fourthValue becomes
                // StrainHardeningStrain, and elasticModulus becomes UltimateTensileStrain.
                material.Name = titleName;
                material.UltimateTensileStress = convertedFirst;
                material.YieldStress = convertedHeight;
                material.YieldStrain = density;
                material.StrainHardeningStrain = fourthValue;
                material.UltimateTensileStrain = elasticModulus;
                material.BarSize = gradeComboBox.Text;
                material.Steel = shapeComboBox.Text;
                // The list is rebuilt so the renamed item is shown with its new text.
                RefreshMaterialList();
                isLoaded = true;
                // autoSaveEnabled is set only when the material was in use under its old name.
                if (editTitle)
                {
                    autoSaveEnabled = true;
                }
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 此方法判断字符串输入的数字是否合法
        /// </summary>
        /// <param name="height"></param>
        /// <param name="density"></param>
        /// <param name="elasticModulus"></param>
        /// <param name="firstValue"></param>
        /// <param name="fourthValue"></param>
        /// <returns></returns>
        private bool ValidateDimensions(double height, double density, double elasticModulus, double firstValue, double fourthValue)
        {
            #region 判斷各欄是否為數字
            // On a hidden form it returns false without a message, so the save stops silently.
            if (!Visible)
            {
                return false;
            }
            // The limit fields are in kip-inch and are converted into the current unit system so
            // they compare with the raw inputs; only the first two ranges are stresses, and the
            // other three are used unconverted.
            UnitConvert unitConvert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));
            double firstMin = unitConvert.Stress(minFirst);
            double firstMax = unitConvert.Stress(maxFirst);
            double secondMin = unitConvert.Stress(minSecond);
            double secondMax = unitConvert.Stress(maxSecond);
            double fourthMin = minFourth;
            double fourthMax = maxFourth;
            double thirdMin = minThird;
            double thirdMax = maxThird;
            double fifthMin = minFifth;
            double fifthMax = maxFifth;
            // Each range is open below and closed above: with limits 0 and 100, 0 is rejected and
            // 100 accepted. The message shows both limits.
            if (height <= firstMin || height > firstMax)
            {
                DialogResult result = MessageBox.Show((new LangProvider("标准尺寸的取值范围在", "Import_EX")).Str +
                  firstMin.ToString() + ((new LangProvider("~", "Common")).Str) + firstMax.ToString() +
                (new LangProvider("范围内", "Import_EX")).Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (firstValue <= secondMin || firstValue > secondMax)
            {
                DialogResult result = MessageBox.Show((new LangProvider("H型钢腹板厚度的取值范围在", "Import_EX")).Str +
                  secondMin.ToString() + ((new LangProvider("~", "Common")).Str) + secondMax.ToString() +
                (new LangProvider("范围内", "Import_EX")).Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (density <= thirdMin || density > thirdMax)
            {
                DialogResult result = MessageBox.Show((new LangProvider("H型钢翼板厚度的取值范围在", "Import_EX")).Str +
                  thirdMin.ToString() + ((new LangProvider("~", "Common")).Str) + thirdMax.ToString() +
                   (new LangProvider("范围内", "Import_EX")).Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // elasticModulus is tested against the fourth limits and fourthValue against the
            // fifth, so the pairing does not follow the numbering.
            if (elasticModulus <= fourthMin || elasticModulus > fourthMax)
            {
                DialogResult result = MessageBox.Show((new LangProvider("普碳槽钢翼板厚度的取值范围在", "Import_EX")).Str
                    + fourthMin.ToString() + ((new LangProvider("~", "Common")).Str) + fourthMax.ToString() +
                 (new LangProvider("范围内", "Import_EX")).Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (fourthValue <= fifthMin || fourthValue > fifthMax)
            {
                DialogResult result = MessageBox.Show((new LangProvider("普碳槽钢腹板厚度的取值范围在", "Import_EX")).Str
                    + fifthMin.ToString() + ((new LangProvider("~", "Common")).Str) + fifthMax.ToString() +
                 (new LangProvider("范围内", "Import_EX")).Str, OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // With every range passed, the strains must rise strictly: density < fourthValue <
            // elasticModulus. For example, 0.002, 0.01 and 0.1 pass, while any two equal values
            // fail. All three ordering checks show the same message.
            if (elasticModulus <= density)
            {
                DialogResult result = MessageBox.Show(new LangProvider("输入值不合法", "Import_EX").Str,
                    OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (elasticModulus <= fourthValue)
            {
                DialogResult result = MessageBox.Show(new LangProvider("输入值不合法", "Import_EX").Str,
                    OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (fourthValue <= density)
            {
                DialogResult result = MessageBox.Show(new LangProvider("输入值不合法", "Import_EX").Str,
                    OwnAssemblyInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            #endregion 判斷各欄是否為數字
            return true;
        }

        /// <summary>
        /// 重新填充列表并恢复选中项
        /// </summary>
        private void RefreshMaterialList()
        {
            // The index is read before Clear, which removes the selection.
            int nSlectedIndex = materialListBox.SelectedIndex;
            materialListBox.Items.Clear();
            foreach (MaterialMildSteel item in materials)
            {
                materialListBox.Items.Add(item);
            }
            // With no earlier selection, the first item is chosen if the list has any; an empty
            // list keeps -1.
            if (nSlectedIndex < 0)
            {
                if (materialListBox.Items.Count > 0)
                {
                    nSlectedIndex = 0;
                }
            }
            // Clamps to the last item if the list shrank; when the list is empty, Count - 1 is -1,
            // so the selection is cleared.
            if (nSlectedIndex > (materialListBox.Items.Count - 1))
            {
                nSlectedIndex = (materialListBox.Items.Count - 1);
            }
            materialListBox.SelectedIndex = nSlectedIndex;
        }
    }
}
