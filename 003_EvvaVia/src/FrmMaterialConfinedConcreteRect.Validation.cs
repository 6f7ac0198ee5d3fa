/*
 * Checks typed section values against stored limits, rebuilds the material list box from the
 * materials collection, and deletes a material when it is picked in that box. ValidateRanges stops
 * at the first value out of range, shows a message built from resource text and the converted
 * limits, and returns false; true means every value it checked passed. RefreshMaterialList refills
 * the box while trying to keep its scroll position. OnMaterialSelected removes one item from both
 * the materials collection and the box so the two keep matching, then sets hasChanges.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvaVia;
using DalbeTec;
using DalbeTec.Material;
using MC;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
    {
        // Methods
        private bool ValidateRanges(double width, double height, double cover, double stirrupSpacing, double barDiameter, double longitudinalSpacing, double tieSpacing, double axialLoad, double moment, double coreRatio, double strength, List<double> shearValues, int mode)
        {
            // A hidden form runs no check at all, so every value counts as valid.
            if (!base.Visible)
            {
                return true;
            }
            // Limits are stored in the storage units (Kip_Inch) and converted into the current unit system so they can
            // be compared with what the user typed. Only the length, force and moment limits are
            // converted. Cover, stirrup spacing, bar diameter, tie spacing, core ratio and
            // strength limits are compared as stored.
            UnitConvert unitConvert = new UnitConvert(UnitKey(UnitSystemWidthNexuiz.Kip_Inch), UnitKey(this.unitSystem));
            double num = unitConvert.Length(this.minWidth);
            double num2 = unitConvert.Length(this.maxWidth);
            double num3 = unitConvert.Length(this.minHeight);
            double num4 = unitConvert.Length(this.maxHeight);
            double num5 = this.minCover;
            double num6 = this.maxCover;
            double num7 = this.minStirrupSpacing;
            double num8 = this.maxStirrupSpacing;
            double num9 = this.minBarDiameter;
            double num10 = this.maxBarDiameter;
            double num11 = unitConvert.Length(this.minLongitudinalSpacing);
            double num12 = unitConvert.Length(this.maxLongitudinalSpacing);
            double num13 = this.minTieSpacing;
            double num14 = this.maxTieSpacing;
            double num15 = this.minCoreRatio;
            double num16 = this.maxCoreRatio;
            double num17 = this.minStrength;
            double num18 = this.maxStrength;
            double num19 = unitConvert.Force(this.minAxialLoad);
            double num20 = unitConvert.Force(this.maxAxialLoad);
            double num21 = unitConvert.Moment(this.minMomentLimit);
            double num22 = unitConvert.Moment(this.maxMomentLimit);
            double num23 = unitConvert.Force(this.minShearLimit);
            double num24 = unitConvert.Force(this.maxShearLimit);
            // Most checks reject the minimum itself and accept the maximum: with limits 10 and 50,
            // a width of 10 fails and 50 passes.
            if ((width <= num) || (width > num2))
            {
                // The message is the localized text followed by the minimum and then the maximum,
                // for example "...100 ~ 2000".
                MessageBox.Show(ResourceText.ReadString(6783) + Convert.ToString(num) + " ~ " + Convert.ToString(num2), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Returning here leaves the later values unchecked, so only the first failing
                // value is ever reported.
                return false;
            }
            // Unlike the other values, height also accepts a value equal to its minimum.
            if ((height < num3) || (height > num4))
            {
                MessageBox.Show(ResourceText.ReadString(9420) + Convert.ToString(num3) + " ~ " + Convert.ToString(num4), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Cover is compared against limits taken as stored, with no unit conversion, while
            // width and height were converted.
            if ((cover <= num5) || (cover > num6))
            {
                MessageBox.Show(ResourceText.ReadString(9529) + Convert.ToString(num5) + " ~ " + Convert.ToString(num6), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if ((stirrupSpacing <= num7) || (stirrupSpacing > num8))
            {
                MessageBox.Show(ResourceText.ReadString(9675) + Convert.ToString(num7) + " ~ " + Convert.ToString(num8), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if ((barDiameter <= num9) || (barDiameter > num10))
            {
                MessageBox.Show(ResourceText.ReadString(9831) + Convert.ToString(num9) + " ~ " + Convert.ToString(num10), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if ((longitudinalSpacing <= num11) || (longitudinalSpacing > num12))
            {
                MessageBox.Show(ResourceText.ReadString(9987) + Convert.ToString(num11) + " ~ " + Convert.ToString(num12), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Mode 0 checks tie spacing only; any other mode skips tie spacing and checks axial
            // load, moment, core ratio, strength and each shear value instead.
            if (mode == 0)
            {
                if ((tieSpacing <= num13) || (tieSpacing > num14))
                {
                    MessageBox.Show(ResourceText.ReadString(10127) + Convert.ToString(num13) + " ~ " + Convert.ToString(num14), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            else
            {
                // Axial load, moment and shear are compared against limits converted with the
                // force and moment conversions rather than the length one.
                if ((axialLoad <= num19) || (axialLoad > num20))
                {
                    MessageBox.Show(ResourceText.ReadString(10220) + Convert.ToString(num19) + " ~ " + Convert.ToString(num20), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if ((moment <= num21) || (moment > num22))
                {
                    MessageBox.Show(ResourceText.ReadString(10337) + Convert.ToString(num21) + " ~ " + Convert.ToString(num22), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if ((coreRatio <= num15) || (coreRatio > num16))
                {
                    MessageBox.Show(ResourceText.ReadString(10458) + Convert.ToString(num15) + " ~ " + Convert.ToString(num16), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if ((strength <= num17) || (strength > num18))
                {
                    MessageBox.Show(ResourceText.ReadString(10594) + Convert.ToString(num17) + " ~ " + Convert.ToString(num18), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // An empty shear list passes this loop; the message shows the limits, not which
                // shear value failed.
                foreach (double num25 in shearValues)
                {
                    if ((num25 <= num23) || (num25 > num24))
                    {
                        MessageBox.Show(ResourceText.ReadString(10730) + Convert.ToString(num23) + " ~ " + Convert.ToString(num24), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
            }
            return true;
        }

        private void RefreshMaterialList()
        {
            // Read before Clear because clearing the items loses the scroll position.
            int topIndex = this.materialListBox.TopIndex;
            this.materialListBox.Items.Clear();
            // Items are added in the collection's order, so box positions match the materials
            // collection.
            foreach (MaterialConfinedConcreteRect rect in this.materials)
            {
                this.materialListBox.Items.Add(rect);
            }
            // A negative saved index becomes 0 only when the refilled box has items.
            if (topIndex < 0)
            {
                if (this.materialListBox.Items.Count > 0)
                {
                    topIndex = 0;
                }
            }
            // Clamps the top so the last two items stay in view: with 10 items and a saved top
            // index of 9, it becomes 8.
            if (topIndex > (this.materialListBox.Items.Count - 2))
            {
                topIndex = this.materialListBox.Items.Count - 2;
            }
            this.materialListBox.TopIndex = topIndex;
        }

        private void OnMaterialSelected(object sender, EventArgs e)
        {
            // Nothing is deleted when the selection is cleared, for example while the box is being
            // refilled.
            if (this.materialListBox.SelectedItem == null)
            {
                return;
            }
            MaterialConfinedConcreteRect item = this.materialListBox.SelectedItem as MaterialConfinedConcreteRect;
            string materialName = item.Name;
            // A material that is still in use is kept, and a message is shown instead of deleting
            // it.
            if (BuddyFrm.IsMaterialBeUsed(materialName))
            {
                MessageBox.Show(ResourceText.ReadString(548), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Removed from the collection and from the box so a later RefreshMaterialList does
                // not bring it back.
                this.materials.Remove(item);
                this.materialListBox.Items.Remove(item);
                // Scrolls so the last two remaining items show, whatever was in view before the
                // deletion.
                this.materialListBox.TopIndex = this.materialListBox.Items.Count - 2;
                // Records that the material list now differs from what the form started with.
                this.hasChanges = true;
            }
        }
    }
}
