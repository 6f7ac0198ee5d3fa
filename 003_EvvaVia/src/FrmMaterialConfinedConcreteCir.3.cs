using System;
using System.Linq;
using System.Windows.Forms;


namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteCir : FrmMaterialBase
    {
        /// <summary>
        /// Nothing on the material changes until every name check and the input validation pass, so
        /// a rejected save leaves the stored values as they were.
        /// </summary>
        private void SaveMaterial(object sender, EventArgs e)
        {
            try
            {
                if (materialListBox.SelectedItem == null)
                {
                    return;
                }
                var newMatName = (NameBox.Text.Trim());
                if (string.IsNullOrEmpty(newMatName))
                {
                    MessageBox.Show("材料名称不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.RestoreSelection();
                    return;
                }
                var mcc = (materialListBox.SelectedItem as DalbeTec.Material.MaterialConfinedConcreteCir);
                // In-use status is taken from the name before editing; it blocks renaming and
                // later marks the save as touching a used material.
                var isInUse = this.UsedMaterialNames.Contains(mcc.Name);

                if (newMatName != mcc.Name)
                {
                    if (isInUse)
                    {
                        MessageBox.Show("已含有名为  的材料, 请选用其他名称.",
                          "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        RestoreSelection();
                        return;
                    }
                }
                #region CheckName
                // Another entry with the same name blocks the save, but keeping the material's own
                // name passes, since the selected material is left out of the check.
                if (materials.Any(mat => mat != mcc && (mat.Name == newMatName)))
                {
                    MessageBox.Show("已含有名为 的材料, 请选用其他名称.",
                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    RestoreSelection();
                    return;
                }
                // Unlike the other rejections, this path returns without restoring the list
                // selection.
                if (newMatName != mcc.Name && this.IsMaterialNameUsed(newMatName))
                {
                    MessageBox.Show("已含有名为 的材料, 请选用其他名称.",
                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                #endregion
                var densityCC = HelpMethod.convertStrToDouble(this.ParamGBox.Text);
                var reinforcedCCVolume = HelpMethod.convertStrToDouble(this.ParamHBox.Text);
                var reinforcedCC = HelpMethod.convertStrToDouble(this.ParamIBox.Text);
                var dia = HelpMethod.convertStrToDouble(this.ParamJBox.Text);
                var cc = HelpMethod.convertStrToDouble(this.ParamKBox.Text);
                var strengthCC = HelpMethod.convertStrToDouble(this.ParamLBox.Text);
                var mduBetton = HelpMethod.convertStrToDouble(this.ParamMBox.Text);
                var strssCoreMethod = (this.MaterialTypeBox.Text.Trim());
                var prettyCC = true;
                if (this.typeComboBox.SelectedIndex == 0)
                {
                    prettyCC = true;
                }
                // The fields the chosen type does not use keep this marker value, so only one of
                // the two sets of inputs is stored.
                var hoopRestrainedFactor = MacroForCAD.CdblUnrealize;
                var massSpacing = MacroForCAD.CdblUnrealize;
                var clearSpacing = MacroForCAD.CdblUnrealize;
                if (this.typeComboBox.SelectedIndex == 0)
                {
                    hoopRestrainedFactor = HelpMethod.convertStrToDouble(this.ParamPBox.Text);
                }
                else
                {
                    massSpacing = HelpMethod.convertStrToDouble(this.ParamQBox.Text);
                    clearSpacing = HelpMethod.convertStrToDouble(this.ParamRBox.Text);
                }
                if (!this.ValidateInputs(densityCC, reinforcedCCVolume, strengthCC, reinforcedCC, cc, mduBetton, dia, hoopRestrainedFactor, clearSpacing, massSpacing,
                    this.typeComboBox.SelectedIndex))
                {
                    return;
                }
                // The flag is set only after validation passes.
                this.Flag = true;
                // Entered values are in the dialog's current unit system and are converted to SI
                // before they are stored.
                var unitConvert = new Calculation.UnitConvert(
                    Calculation.UnitConvert.GetUnitSystem(unitSystem.ToString()),
                    Calculation.UnitConvert.GetUnitSystem(DalbeTec.UnitSystemWidthNexuiz.SI.ToString()));

                #region 各项赋值
                var newDensityCC = unitConvert.ConvertStress(densityCC);
                var newReinforcedAreaVolume = unitConvert.ConvertStress(reinforcedCCVolume);
                var newReinforcedArea = unitConvert.ConvertArea(reinforcedCC);
                var newDia = unitConvert.ConvertLength(dia);
                var newCC = unitConvert.ConvertStress(cc);
                var newMdub = unitConvert.ConvertLength(mduBetton);
                var newMassSpacing = unitConvert.ConvertLength(massSpacing);
                var newClearSpacing = unitConvert.ConvertArea(clearSpacing);
                mcc.Name = newMatName;
                mcc.ClearSpacing = newClearSpacing;
                mcc.ReinforcedArea = newReinforcedArea;
                mcc.Mdu = newMdub;
                // The confined strength is stored as entered, without unit conversion.
                mcc.StrengthConfined = strengthCC;
                mcc.Nu = newDensityCC;
                mcc.ReinforcedAreaVolume = newReinforcedAreaVolume;
                mcc.C = newCC;
                // The hoop factor is stored without conversion.
                mcc.C1 = hoopRestrainedFactor;
                mcc.MassSpacing = newMassSpacing;
                mcc.PrometheusTf = prettyCC;
                mcc.Dia = newDia;
                mcc.StrssCoreMethod = strssCoreMethod;

                #endregion
                // The list is rebuilt after the assignments so that a changed name shows in it.
                this.RebuildList();
                this.IsModified = true;
                // Saving a material that is in use sets the extra option flag.
                if (isInUse)
                {
                    this.hasExtraOption = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
