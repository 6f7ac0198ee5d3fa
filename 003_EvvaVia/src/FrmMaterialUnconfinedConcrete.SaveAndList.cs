/*
 * Lets the user edit, save, list and remove unconfined concrete materials kept in materials2 and
 * shown in materialList. Saving checks the name (not empty, not in use if unchanged, unique among
 * the other materials and the main window's names) and the three values' ranges before writing
 * anything into the selected object. The first two values go from the display unit system to
 * Kip_Inch on save and back again on display, while the third is stored as typed. Flag, isDirty
 * and confirmedOverwrite are the form state these handlers share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MC;
using DalbeTec;
using DalbeTec.Material;

namespace EvvaVia
{
    public partial class FrmMaterialUnconfinedConcrete : FrmMaterialBase
    {
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickBtnSave(object sender, EventArgs e)
        {
            try
            {
                //检查是否选中，是<否开始执行
                if (materialList.SelectedItem == null)
                {
                    return;
                }
                //材料名称不允许为空
                string materialName = nameTextBox.Text.Trim();
                if (string.IsNullOrEmpty(materialName))
                {
                    MessageBox.Show(
                        Resource.String.mFrmMessageBox_MaterialNameNull, "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    ResetGridSelection();
                    return;
                }
                //获取选中的材料
                MaterialUnconfinedConcrete tempMaterial =
                    materialList.SelectedItem as MaterialUnconfinedConcrete;
                // The in-use check uses the stored name from before the edit, so it reflects the
                // material as the main window knows it.
                bool oldSystemMaterial = BuddyFrm.IsMaterialBeUsed(tempMaterial.Name);
                //原先是系统材料 且 需要设置为系统材料  且旧名字与编辑的名字相同；
                //需要提示是否为系统材料；
                //让用户自己处理
                if (string.Equals(materialName, tempMaterial.Name))
                {
                    if (oldSystemMaterial)
                    {
                        DialogResult result = MessageBox.Show(
                            Resource.String.mFrmMessageBoxMaterialSys,
                            "提示",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        //让用户自己处理
                        ResetGridSelection();
                        return;
                    }
                }
                //材料名称
                foreach (MaterialUnconfinedConcrete item
                    in materials2)
                {
                    if (item == tempMaterial)
                    {
                        continue;
                    }
                    if (string.Equals(item.Name, materialName))
                    {
                        DialogResult result = MessageBox.Show(
                            Resource.String.mFrmMessageBoxMaterialSame, "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ResetGridSelection();
                        return;
                    }
                }

                // Only a new name is checked against the names known to the main window, which
                // hold this material's own name too.
                if (!string.Equals(materialName, tempMaterial.Name))
                {
                    if (BuddyFrm.GetMaterialNames().Contains(materialName))
                    {
                        MessageBox.Show(
                            Resource.String.mFrmMessageBoxMaterialSame, "提示",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        return;
                    }
                }
                // Parsing uses the current culture, and an empty box throws FormatException, which
                // is caught below.
                double rho = Convert.ToDouble(firstValueBox.Text);
                double eps = Convert.ToDouble(densityTextBox.Text);
                double fck = Convert.ToDouble(stepTextBox.Text);
                // The range check gets the raw display-unit values; nothing is written unless all
                // three pass.
                if (CheckFireResistanceTime(rho, eps, fck))
                {
                    Flag = true;
                    // The reverse conversion, from the display system back to the storage units
                    // (Kip_Inch), so the stored strengths are always in those units.
                    UnitConvert unit = new UnitConvert(UnitKey(unitSystem), UnitKey(UnitSystemWidthNexuiz.Kip_Inch));
                    double unitWeight = NormalizeValue(unit.Stress(rho));
                    double poissonRatio = NormalizeValue(unit.Stress(eps));
                    // The assignments change the object held in materials2 directly, so no list
                    // update is needed beyond redrawing.
                    tempMaterial.Name = materialName;
                    tempMaterial.Ccs = unitWeight;
                    tempMaterial.Cts = poissonRatio;
                    tempMaterial.Css = fck;
                    // The list is rebuilt so that a renamed item shows its new text, then the form
                    // is marked as changed.
                    RefreshUI();
                    isDirty = true;
                    if (oldSystemMaterial)
                    {
                        // Given the refusal at the unchanged-name check, this is reached only for
                        // an in-use material that was renamed.
                        confirmedOverwrite = true;
                    }
                }
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(
                    ex.Message, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns true with no check while the form is hidden. Otherwise it tests the three values
        /// in order, stops at the first one out of range, shows that value's limits and returns
        /// false.
        /// </summary>
        private bool CheckFireResistanceTime(double rho, double eps, double fck)
        {
            if (!this.Visible)
            {
                return true;
            }
            // The limits are kept in the storage units (Kip_Inch) and are converted into the
            // displayed system, so they can be compared with the raw text-box input.
            UnitConvert unit = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch),
                UnitKey(unitSystem));
            double firstLower = unit.Stress(firstMin);
            double firstUpper = unit.Stress(firstMax);
            double secondLower = unit.Stress(secondMin);
            double secondUpper = unit.Stress(secondMax);

            // These two limits are used as stored, without unit conversion.
            double thirdLower = residualStress;
            double thirdUpper = elasticModulus;
            // The first range excludes its lower limit and includes its upper limit, while the
            // other two include both ends; for example, with a lower limit of 0, a first value of
            // 0 is rejected but a second value of 0 is accepted.
            if (rho <= firstLower ||
                rho > firstUpper)
            {
                DialogResult result = MessageBox.Show(
                    string.Format(Resource.String.mFrmMessageBoxFcN,
                        firstLower.ToString(), firstUpper.ToString()),
                    "提示",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }

            if (eps < secondLower ||
                eps > secondUpper)
            {
                DialogResult result = MessageBox.Show(
                    string.Format(Resource.String.mFrmMessageBoxDensityRange,
                        secondLower.ToString(), secondUpper.ToString()),
                    "提示",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }
            if (fck < thirdLower || fck > thirdUpper)
            {
                DialogResult result = MessageBox.Show(
                    string.Format(Resource.String.mFrmMessageBoxStepRange,
                        thirdLower.ToString(), thirdUpper.ToString()),
                    "提示",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshUI()
        {
            // The index is read before Clear, which drops the selection.
            int index = materialList.SelectedIndex;
            materialList.Items.Clear();
            foreach (MaterialUnconfinedConcrete item in materials2)
            {
                materialList.Items.Add(item);
            }
            // With an empty list the index stays -1 and the clamp below leaves it at -1, which
            // clears the selection; with three items and a saved index of 5, the clamp gives 2.
            if (index < 0)
            {
                if (materialList.Items.Count > 0)
                {
                    index = 0;
                }
            }
            if (index > materialList.Items.Count - 1)
            {
                index = materialList.Items.Count - 1;
            }
            materialList.SelectedIndex = index;
        }

        /// <summary>
        /// 删除选中的材料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRemoveClick(object sender, EventArgs e)
        {
            // Does nothing when no material is selected.
            if (materialList.SelectedItem == null)
            {
                return;
            }
            MaterialUnconfinedConcrete tempMaterial = materialList.SelectedItem as
                MaterialUnconfinedConcrete;
            string name = tempMaterial.Name;
            // A material the main window reports as in use cannot be removed.
            if (BuddyFrm.IsMaterialBeUsed(name))
            {
                DialogResult result = MessageBox.Show(
                    Resource.String.mFrmMessageBoxMaterialSys, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The item is removed from both the backing list and the list box so they stay in
            // step; the selection then moves to the last item, or to -1 when the list becomes
            // empty.
            bool removed = materials2.Remove(tempMaterial);
            materialList.Items.Remove(tempMaterial);
            materialList.SelectedIndex = materialList.Items.Count - 1;
            isDirty = true;
        }

        /// <summary>
        /// 显示选中材料的参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowSelectedMaterial(object sender, EventArgs e)
        {
            if (materialList.SelectedItem == null)
            {
                return;
            }
            // The stored values are read from the selected object itself, not from the text boxes.
            MaterialUnconfinedConcrete tempMaterial =
                materialList.SelectedItem as MaterialUnconfinedConcrete;
            double unitWeight = tempMaterial.Ccs; //获取selectedItem材料的抗压强度
            double poissonRatio = tempMaterial.Cts; //获取selectedItem材料的抗拉强度
            double fck = tempMaterial.Css;   //获取selectedItem材料的剥落应变
            UnitConvert unit = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(unitSystem));
            // The values are converted from the storage units into the display system, the
            // inverse of the conversion done at save.
            double rho = NormalizeValue(unit.Stress(unitWeight));
            double eps = NormalizeValue(unit.Stress(poissonRatio));
            // When Flag is false, the boxes keep what the user typed and Flag is set back to true,
            // so only the next call overwrites them; the name and the plot are updated in both
            // cases.
            if (Flag)
            {
                firstValueBox.Text = rho.ToString();
                densityTextBox.Text = eps.ToString();
                stepTextBox.Text = fck.ToString();
            }
            else
            {
                Flag = true;
            }
            nameTextBox.Text = tempMaterial.Name;
            // This runs on every selection, after the name box has been set.
            CalculateAndPlot();
        }
    }
}
