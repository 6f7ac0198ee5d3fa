/*
 * Adds, updates and deletes bilinear steel materials held both in the form's materials collection
 * and in materialListBox, which are kept in the same order. AddMaterial and UpdateMaterial share
 * one path: trim and check the name, reject names already used in this form or among BuddyFrm's
 * material names, read four numbers, validate them in the form's unit system, then convert three
 * stresses to Kip_Inch and write all five properties onto the material. Each successful change
 * sets isDirty. Rejections show a message box and return before any property is written.
 * RestoreSelection and RebuildListItems resynchronise the list selection after a refusal or an
 * edit.
 */
namespace EvvaVia
{
    using System;
    using System.Windows.Forms;

    public partial class FrmMaterialBilinearSteel : FrmMaterialBase
    {
        /// <summary>
        /// Creates a new material from the boxes only when the name is non-empty and unused. Names
        /// in this form are compared with exact, case-sensitive string equality, so "S1" and "s1"
        /// count as different.
        /// </summary>
        private void AddMaterial(object sender, EventArgs e)
        {
            try
            {
                string name = this.nameTextBox.Text.Trim();
                // Trimming first means a name made only of spaces counts as empty.
                if (string.IsNullOrEmpty(name))
                {
                    DialogResult result = MessageBox.Show(Singletons.StringPool.ReadString(0x1b4), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    foreach (DalbeTec.Material.MaterialBilinearSteel msteel in this.materials)
                    {
                        if (msteel.Name == name)
                        {
                            DialogResult ok = MessageBox.Show(Singletons.StringPool.ReadString(0x1eb), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    if (base.BuddyFrm.GetMaterialNames().Contains(name))
                    {
                        DialogResult ok = MessageBox.Show(Singletons.StringPool.ReadString(0x1eb), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    DalbeTec.Material.MaterialBilinearSteel material = new DalbeTec.Material.MaterialBilinearSteel();
                    // Each box's text is turned into a double by InstanceHolder004.Call. Any
                    // exception it throws is reported by the catch below, and nothing is added.
                    double elasticModulus = Singletons.InstanceHolder004.Call(this.elasticModulusBox.Text);
                    double ultimateStrength = Singletons.InstanceHolder004.Call(this.ultimateStrengthTextBox.Text);
                    double hardening = Singletons.InstanceHolder004.Call(this.hardeningBox.Text);
                    double hardeningRatio = Singletons.InstanceHolder004.Call(this.hardeningTextBox.Text);
                    // Validation runs on the values in the current unit system, before conversion
                    // to the storage unit.
                    if (!this.ValidateCurvePoints(elasticModulus, ultimateStrength, hardening, hardeningRatio))
                    {
                        return;
                    }
                    // Stresses are converted from the form's unit system to the storage unit (Kip_Inch). hardeningRatio is
                    // stored as entered, without conversion.
                    MC.UnitConvert unitConvert = new MC.UnitConvert(Singletons.ObjectCaster.Invoke(Singletons.Token87.Invoke(this.unitSystem)), Singletons.ObjectCaster.Invoke(Singletons.Token87.Invoke(DalbeTec.UnitSystemWidthNexuiz.Kip_Inch)));
                    // ConvertUnitValue is applied on top of the Stress conversion, so the stored
                    // value is the result of both steps.
                    double num5 = this.ConvertUnitValue(unitConvert.Stress(elasticModulus));
                    double num6 = this.ConvertUnitValue(unitConvert.Stress(ultimateStrength));
                    double num7 = this.ConvertUnitValue(unitConvert.Stress(hardening));
                    Singletons.InstanceHolder142.Invoke(material, this.nameTextBox.Text.Trim());
                    Singletons.ModulusSetter.Invoke(material, num5);
                    Singletons.InstanceHolder054.Invoke(material, num6);
                    Singletons.SharedHolder82.Invoke(material, num7);
                    Singletons.Holder134.Invoke(material, hardeningRatio);
                    // The material is appended to materials and to the list together, so both stay
                    // index-aligned. The new entry is then selected as the last item.
                    this.materials.Add(material);
                    int num8 = this.materialListBox.Items.Add(material);
                    this.materialListBox.SelectedIndex = this.materialListBox.Items.Count - 1;
                    this.isDirty = true;
                }
            }
            catch (Exception exception)
            {
                // Parse and setter exceptions end up here. Because properties are set before the
                // material is added, a failure while setting them leaves the collection unchanged.
                DialogResult ok = MessageBox.Show(exception.Message, Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Setting SelectedIndex to -1 and back makes the ListBox raise its selection-change
        /// notifications again, even though the final index is unchanged. Assigning the same index
        /// directly would raise none. With nothing selected, the index is -1 both times.
        /// </summary>
        private void RestoreSelection()
        {
            int selectedIndex = this.materialListBox.SelectedIndex;
            this.materialListBox.SelectedIndex = -1;
            this.materialListBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Edits the selected material in place, using the same checks as AddMaterial plus a guard
        /// against renaming. With no selection it does nothing.
        /// </summary>
        private void UpdateMaterial(object sender, EventArgs e)
        {
            try
            {
                if (this.materialListBox.SelectedItem != null)
                {
                    string name = this.nameTextBox.Text.Trim();
                    if (string.IsNullOrEmpty(name))
                    {
                        DialogResult ok = MessageBox.Show(Singletons.StringPool.ReadString(0x1b4), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.RestoreSelection();
                    }
                    else
                    {
                        DalbeTec.Material.MaterialBilinearSteel item = this.materialListBox.SelectedItem as DalbeTec.Material.MaterialBilinearSteel;
                        // flag is Marker040's result for the material's current, old name. It
                        // blocks renames, and after a successful edit it also turns on
                        // isCheckEnabled.
                        bool flag = Singletons.Marker040.Invoke(Singletons.Marker071.Call(this), item.Name);
                        if (name != item.Name)
                        {
                            if (flag)
                            {
                                DialogResult ok = MessageBox.Show(Singletons.StringPool.ReadString(0x224), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.RestoreSelection();
                                return;
                            }
                        }
                        // The reference comparison skips the edited material itself, so keeping
                        // the same name is not reported as a duplicate.
                        foreach (DalbeTec.Material.MaterialBilinearSteel msteel2 in this.materials)
                        {
                            if (msteel2 != item)
                            {
                                if (msteel2.Name == name)
                                {
                                    DialogResult ok = MessageBox.Show(Singletons.StringPool.ReadString(0x1eb), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    this.RestoreSelection();
                                    return;
                                }
                            }
                        }
                        // BuddyFrm is consulted only when the name actually changes, since an
                        // unchanged name is the material's own.
                        if (name != item.Name)
                        {
                            if (base.BuddyFrm.GetMaterialNames().Contains(name))
                            {
                                DialogResult ok = MessageBox.Show(Singletons.StringPool.ReadString(0x1eb), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        double elasticModulus = Singletons.InstanceHolder004.Call(this.elasticModulusBox.Text);
                        double ultimateStrength = Singletons.InstanceHolder004.Call(this.ultimateStrengthTextBox.Text);
                        double hardening = Singletons.InstanceHolder004.Call(this.hardeningBox.Text);
                        double hardeningRatio = Singletons.InstanceHolder004.Call(this.hardeningTextBox.Text);
                        if (!this.ValidateCurvePoints(elasticModulus, ultimateStrength, hardening, hardeningRatio))
                        {
                            return;
                        }
                        // Flag is set once all checks have passed, before any property is written.
                        this.Flag = true;
                        MC.UnitConvert unitConvert = new MC.UnitConvert(Singletons.ObjectCaster.Invoke(Singletons.Token87.Invoke(this.unitSystem)), Singletons.ObjectCaster.Invoke(Singletons.Token87.Invoke(DalbeTec.UnitSystemWidthNexuiz.Kip_Inch)));
                        double num5 = this.ConvertUnitValue(unitConvert.Stress(elasticModulus));
                        double num6 = this.ConvertUnitValue(unitConvert.Stress(ultimateStrength));
                        double num7 = this.ConvertUnitValue(unitConvert.Stress(hardening));
                        Singletons.InstanceHolder142.Invoke(item, this.nameTextBox.Text.Trim());
                        Singletons.ModulusSetter.Invoke(item, num5);
                        Singletons.InstanceHolder054.Invoke(item, num6);
                        Singletons.SharedHolder82.Invoke(item, num7);
                        Singletons.Holder134.Invoke(item, hardeningRatio);
                        // Items are re-added so the list shows the edited values. The selection
                        // then goes through the clamping rule in RebuildListItems.
                        this.RebuildListItems();
                        this.isDirty = true;
                        if (flag)
                        {
                            this.isCheckEnabled = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                DialogResult ok = MessageBox.Show(exception.Message, Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Refills the list from materials and reselects a position derived from the previous one.
        /// </summary>
        private void RebuildListItems()
        {
            int selectedIndex = this.materialListBox.SelectedIndex;
            this.materialListBox.Items.Clear();
            foreach (DalbeTec.Material.MaterialBilinearSteel msteel in this.materials)
            {
                this.materialListBox.Items.Add(msteel);
            }
            // An index below 3 is raised to 3 when more than three items exist. With 5 items and
            // index 1, the result is 3. With 2 items and index 1, it stays 1.
            if (selectedIndex < 3)
            {
                if (this.materialListBox.Items.Count > 3)
                {
                    selectedIndex = 3;
                }
            }
            // Clamps the index to the last item. For example, index 5 with 4 items becomes 3. With
            // an empty list this gives -1, which clears the selection.
            if (selectedIndex > (this.materialListBox.Items.Count - 1))
            {
                selectedIndex = this.materialListBox.Items.Count - 1;
            }
            this.materialListBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Removes the selected material unless Marker040 returns true for its name, in which case
        /// it shows a message and keeps the material. Unlike the other handlers, this one has no
        /// try/catch around it.
        /// </summary>
        private void DeleteMaterial(object sender, EventArgs e)
        {
            if (this.materialListBox.SelectedItem != null)
            {
                DalbeTec.Material.MaterialBilinearSteel item = this.materialListBox.SelectedItem as DalbeTec.Material.MaterialBilinearSteel;
                string str = item.Name;
                if (Singletons.Marker040.Invoke(Singletons.Marker071.Call(this), str))
                {
                    DialogResult ok = MessageBox.Show(Singletons.StringPool.ReadString(0x224), Singletons.StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Removing the material from both collections keeps them aligned.
                    bool flag2 = this.materials.Remove(item);
                    this.materialListBox.Items.Remove(item);
                    // After removal the last item is selected. When the list becomes empty, Count
                    // - 1 is -1 and nothing is selected.
                    this.materialListBox.SelectedIndex = this.materialListBox.Items.Count - 1;
                    this.isDirty = true;
                }
            }
        }
    }
}
