/*
 * Saves the edits made in this dialog to the confined circular concrete material selected in the
 * list box. The new name must be non-empty and must not match another entry in materials or a name
 * from BuddyFrm.GetMaterialNames, and a material that BuddyFrm reports as in use cannot be
 * renamed. The numeric fields are then parsed and passed to ValidateInputs. They are converted
 * from the dialog's unit system and written onto the selected object. The list is then rebuilt and
 * the form is marked as modified.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteCir : FrmMaterialBase
    {
        /// <summary>
        /// The selected object is changed in place, and only after the name checks, parsing and
        /// ValidateInputs have passed. With no selection the handler does nothing.
        /// </summary>
        private void SaveMaterial(object sender, EventArgs e)
        {
            try
            {
                if (materialListBox.SelectedItem == null)
                {
                    return;
                }
                // Trimming stops names such as " C30 " from passing the empty check or counting as
                // a separate name.
                var newMatName = (NameBox.Text.Trim());
                if (string.IsNullOrEmpty(newMatName))
                {
                    MessageBox.Show("材料名称不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.RestoreSelection();
                    return;
                }
                var mcc = (materialListBox.SelectedItem as DalbeTec.Material.MaterialConfinedConcreteCir);
                // The in-use state is looked up under the old name, before any rename. It is used
                // twice: to block a rename and to set hasExtraOption at the end.
                var isInUse = BuddyFrm.IsMaterialBeUsed(mcc.Name);

                // An in-use material may be saved under its current name, but a different name is
                // refused.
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
                // The comparison is by reference, so the selected material keeping its own name is
                // not a duplicate.
                if (materials.Any(mat => mat != mcc && (mat.Name == newMatName)))
                {
                    MessageBox.Show("已含有名为 的材料, 请选用其他名称.",
                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    RestoreSelection();
                    return;
                }
                // The names from BuddyFrm are checked only when the name actually changes.
                if (newMatName != mcc.Name && BuddyFrm.GetMaterialNames().Contains(newMatName))
                {
                    MessageBox.Show("已含有名为 的材料, 请选用其他名称.",
                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                #endregion
                var densityCC = Convert.ToDouble(this.ParamGBox.Text);
                var reinforcedCCVolume = Convert.ToDouble(this.ParamHBox.Text);
                var reinforcedCC = Convert.ToDouble(this.ParamIBox.Text);
                var dia = Convert.ToDouble(this.ParamJBox.Text);
                var cc = Convert.ToDouble(this.ParamKBox.Text);
                var strengthCC = Convert.ToDouble(this.ParamLBox.Text);
                var mduBetton = Convert.ToDouble(this.ParamMBox.Text);
                var strssCoreMethod = (this.MaterialTypeBox.Text.Trim());
                var prettyCC = false;
                // Index 0 of typeComboBox sets Simple to true and reads only ParamPBox. Any other
                // index reads ParamQBox and ParamRBox instead.
                if (this.typeComboBox.SelectedIndex == 0)
                {
                    prettyCC = true;
                }
                // The fields of the mode that is not selected keep 0.0 and are stored as zeros.
                var hoopRestrainedFactor = 0.0;
                var massSpacing = 0.0;
                var clearSpacing = 0.0;
                if (this.typeComboBox.SelectedIndex == 0)
                {
                    hoopRestrainedFactor = Convert.ToDouble(this.ParamPBox.Text);
                }
                else
                {
                    massSpacing = Convert.ToDouble(this.ParamQBox.Text);
                    clearSpacing = Convert.ToDouble(this.ParamRBox.Text);
                }
                // The type index is passed along with the values. A false result returns before
                // mcc is touched.
                if (!this.ValidateInputs(densityCC, reinforcedCCVolume, strengthCC, reinforcedCC, cc, mduBetton, dia, hoopRestrainedFactor, clearSpacing, massSpacing,
                    this.typeComboBox.SelectedIndex))
                {
                    return;
                }
                this.Flag = true;
                // Entered values are in the dialog's current unit system and are converted to the
                // storage unit (Kip_Inch) before they are stored.
                var unitConvert = new MC.UnitConvert(
                    UnitKey(unitSystem),
                    UnitKey(DalbeTec.UnitSystemWidthNexuiz.Kip_Inch));

                #region 各项赋值
                var newDensityCC = unitConvert.Stress(densityCC);
                var newReinforcedAreaVolume = unitConvert.Stress(reinforcedCCVolume);
                var newReinforcedArea = unitConvert.Area(reinforcedCC);
                var newDia = unitConvert.Length(dia);
                var newCC = unitConvert.Stress(cc);
                var newMdub = unitConvert.Length(mduBetton);
                var newMassSpacing = unitConvert.Length(massSpacing);
                var newClearSpacing = unitConvert.Area(clearSpacing);
                mcc.Name = newMatName;
                mcc.As = newClearSpacing;
                mcc.Asp = newReinforcedArea;
                mcc.CreDia = newMdub;
                // The ultimate strain is stored as entered, without unit conversion.
                mcc.Esu = strengthCC;
                mcc.Fc = newDensityCC;
                mcc.Ft = newReinforcedAreaVolume;
                mcc.Fyh = newCC;
                // The confinement effectiveness is stored without conversion.
                mcc.InputKe = hoopRestrainedFactor;
                mcc.Sclear = newMassSpacing;
                mcc.Simple = prettyCC;
                mcc.Ss = newDia;
                mcc.TransType = strssCoreMethod;

                #endregion
                // The list is rebuilt only after every field has been assigned, so it reflects the
                // updated values.
                this.RebuildList();
                this.IsModified = true;
                // hasExtraOption is set only when the edited material was reported as in use.
                if (isInUse)
                {
                    this.hasExtraOption = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the save with just this message. Values parsed but not yet
                // assigned are discarded.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
