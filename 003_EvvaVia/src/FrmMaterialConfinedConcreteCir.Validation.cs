/*
 * Checks a set of material parameters against unit-converted bounds and keeps the form's list box
 * in step with the `materials` list. ValidateInputs tests each value in a fixed order and stops at
 * the first value out of range, which it reports in a message box. RebuildList refills the list
 * box from `materials` and tries to keep the earlier selection. HandleSelectionChanged removes the
 * selected entry from both `materials` and the list box, unless a check on the parent form blocks
 * it, and then sets IsModified. Both `materials` and `materialListBox` are shared by these
 * methods, so every change must go to both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DalbeTec;
namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteCir: FrmMaterialBase
    {
        /// <summary>
        /// Returns a flag read from AppSettings in every case, and never a value computed from the
        /// inputs. The chosen setting depends on which path ends the method: the hidden-form exit,
        /// one of the per-parameter failure exits, or the final all-passed exit. SectionType 0
        /// checks k3, and any other value checks k4 and k6, so the unused constants may hold
        /// anything.
        /// </summary>
        private bool ValidateInputs(double Eta_T, double Eta_D, double fcm, double Fy, double E1, double E, double k1, double k3, double k4, double k6, int SectionType)
        {
            // 测试约束混凝土材料参数

            if (! Singletons.VisibilityChecker.Invoke(this))
            {
                // When the visibility check fails, no bounds are built and no input is tested.
                return (Singletons.AppSettings.ReadInt(18476) != 0);
            }
            // The conversion goes from the unit system stored in setting 18480 to the form's
            // current `unitSystem`, so that bounds stored in that base system match the units the
            // user sees.
            MC.UnitConvert ConvertRatio = Singletons.UnitConverterFactory.Invoke(
                Singletons.UnitSystemGetter.Invoke(Singletons.ObjectConverter.Invoke((UnitSystemWidthNexuiz)Singletons.AppSettings.ReadInt(18480))),
                Singletons.UnitSystemGetter.Invoke(Singletons.ObjectConverter.Invoke(unitSystem)));
            // Most bounds go through UnitConvertCaller, while others go through SlotHolder132 or
            // SingletonHolder069 with the same ConvertRatio. The helper for each pair of fields
            // must stay as written, because each helper may scale a different quantity.
            double minEtaT = Singletons.UnitConvertCaller.Invoke(ConvertRatio, spareValue1);
            double maxEtaT = Singletons.UnitConvertCaller.Invoke(ConvertRatio, constantValue1);
            double minEtaD = Singletons.UnitConvertCaller.Invoke(ConvertRatio, heightMinimum);
            double maxEtaD = Singletons.UnitConvertCaller.Invoke(ConvertRatio, constantValue2);
            // The fcm and k3 bounds are used exactly as stored, with no unit conversion.
            double minFcm = ratioMinimum;
            double maxFcm = constantValue3;
            double minFy = Singletons.SlotHolder132.Invoke(ConvertRatio, coverMinimum);
            double maxFy = Singletons.SlotHolder132.Invoke(ConvertRatio, constantValue4);
            double minE1 = Singletons.UnitConvertCaller.Invoke(ConvertRatio, spacingMinimum);
            double maxE1 = Singletons.UnitConvertCaller.Invoke(ConvertRatio, constantValue5);
            double minE = Singletons.SingletonHolder069.Invoke(ConvertRatio, spareValue6);
            double maxE = Singletons.SingletonHolder069.Invoke(ConvertRatio, constantValue6);
            double minK1 = Singletons.SingletonHolder069.Invoke(ConvertRatio, hoopMinimum);
            double maxK1 = Singletons.SingletonHolder069.Invoke(ConvertRatio, constantValue7);
            double minK3 = diameterMinimum;
            double maxK3 = constantValue8;
            double minK4 = Singletons.SlotHolder132.Invoke(ConvertRatio, areaMinimum);
            double maxK4 = Singletons.SlotHolder132.Invoke(ConvertRatio, areaMaximum);
            double minK6 = Singletons.SingletonHolder069.Invoke(ConvertRatio, spareValue10);
            double maxK6 = Singletons.SingletonHolder069.Invoke(ConvertRatio, constantValue10);

            // The lower bound is exclusive and the upper bound is inclusive. This holds for every
            // parameter except Eta_D. Each message formats a resource string with the min and max,
            // and uses resource 420 as the caption.
            if (Eta_T <= minEtaT || Eta_T > maxEtaT)
            {
                MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(6783), Singletons.Token49.Invoke(minEtaT), Singletons.Token49.Invoke(maxEtaT)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18484), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18488));
                return (Singletons.AppSettings.ReadInt(18492) != 0);
            }
            // Here the lower bound is inclusive. For example, with bounds 0 and 10, Eta_T = 0 is
            // rejected but Eta_D = 0 is accepted, and 10 passes both.
            if (Eta_D < minEtaD || Eta_D > maxEtaD)
            {
                MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(9420), Singletons.Token49.Invoke(minEtaD), Singletons.Token49.Invoke(maxEtaD)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18496), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18500));
                return (Singletons.AppSettings.ReadInt(18504) != 0);
            }
            if (fcm <= minFcm || fcm > maxFcm)
            {
                MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(9529), Singletons.Token49.Invoke(minFcm), Singletons.Token49.Invoke(maxFcm)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18508), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18512));
                return (Singletons.AppSettings.ReadInt(18516) != 0);
            }
            if (Fy <= minFy || Fy > maxFy)
            {
                MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(22195), Singletons.Token49.Invoke(minFy), Singletons.Token49.Invoke(maxFy)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18520), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18524));
                return (Singletons.AppSettings.ReadInt(18528) != 0);
            }
            if (E1 <= minE1 || E1 > maxE1)
            {
                MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(9987), Singletons.Token49.Invoke(minE1), Singletons.Token49.Invoke(maxE1)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18532), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18536));
                return (Singletons.AppSettings.ReadInt(18540) != 0);
            }
            if (E <= minE || E > maxE)
            {
                MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(22327), Singletons.Token49.Invoke(minE), Singletons.Token49.Invoke(maxE)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18544), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18548));
                return (Singletons.AppSettings.ReadInt(18552) != 0);
            }
            if (k1 <= minK1 || k1 > maxK1)
            {
                MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(22327), Singletons.Token49.Invoke(minK1), Singletons.Token49.Invoke(maxK1)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18556), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18560));
                return (Singletons.AppSettings.ReadInt(18564) != 0);
            }
            // Only one branch runs, so with SectionType 0 an out-of-range k4 or k6 is never
            // reported.
            if (SectionType == 0)
            {
                if (k3 <= minK3 || k3 > maxK3)
                {
                    MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(10127), Singletons.Token49.Invoke(minK3), Singletons.Token49.Invoke(maxK3)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18568), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18572));
                    return (Singletons.AppSettings.ReadInt(18576) != 0);
                }
            }
            else
            {
                if (k4 <= minK4 || k4 > maxK4)
                {
                    MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(10220), Singletons.Token49.Invoke(minK4), Singletons.Token49.Invoke(maxK4)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18580), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18584));
                    return (Singletons.AppSettings.ReadInt(18588) != 0);
                }
                if (k6 <= minK6 || k6 > maxK6)
                {
                    MessageBox.Show(Singletons.Token95.Invoke(Singletons.ResourceText.ReadString(10337), Singletons.Token49.Invoke(minK6), Singletons.Token49.Invoke(maxK6)), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18592), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18596));
                    return (Singletons.AppSettings.ReadInt(18600) != 0);
                }
            }
            // This point is reached only when every check for the chosen SectionType has passed.
            return (Singletons.AppSettings.ReadInt(18604) != 0);
        }
        /// <summary>
        /// Rebuilds the list box from `materials` in list order and then restores a selection index
        /// that lies within the new item count.
        /// </summary>
        private void RebuildList()
        {
            int topmm;
            // The index is saved before Clear because clearing the items resets the selection.
            topmm = materialListBox.SelectedIndex;
            materialListBox.Items.Clear();
            DalbeTec.Material.MaterialConfinedConcreteCir MT;
            // Each material object itself is added, so the list box shows whatever text that type
            // gives for display. HandleSelectionChanged later removes the same object by
            // reference.
            List<DalbeTec.Material.MaterialConfinedConcreteCir>.Enumerator rn = materials.GetEnumerator();
            try
            {
                while (rn.MoveNext())
                {
                    MT = rn.Current;
                    int gj = materialListBox.Items.Add(MT);
                }
            }
            finally
            {
                rn.Dispose();
            }
            // A saved index below the threshold, such as the no-selection value when nothing was
            // selected, is replaced by a fixed index taken from settings, but only when the list
            // has enough items.
            if (topmm < Singletons.AppSettings.ReadInt(18608))
            {
                if (materialListBox.Items.Count > Singletons.AppSettings.ReadInt(18612))
                {
                    topmm = Singletons.AppSettings.ReadInt(18616);
                }
            }
            // If the list has shrunk, an index past its end is pulled back to a position counted
            // from the new end, so that the assignment below gets an index tied to the current
            // count.
            if (topmm > materialListBox.Items.Count - Singletons.AppSettings.ReadInt(18620))
            {
                topmm = materialListBox.Items.Count - Singletons.AppSettings.ReadInt(18624);
            }
            materialListBox.SelectedIndex = topmm;
        }
        /// <summary>
        /// Even with this name, the handler removes the chosen material rather than only reacting
        /// to a selection.
        /// </summary>
        private void HandleSelectionChanged(object sender, System.EventArgs e)
        {
            // 检验listbox中是否选取内容
            if (materialListBox.SelectedItem == null)
            {
                return;
            }
            // `as` yields null if the item is not this material type, and in that case reading
            // Name throws.
            DalbeTec.Material.MaterialConfinedConcreteCir MT = materialListBox.SelectedItem as DalbeTec.Material.MaterialConfinedConcreteCir;
            string strName = MT.Name;
            // When Marker040 returns true for the parent form and this name, a message is shown
            // and nothing is removed.
            if (Singletons.Marker040.Invoke(Singletons.ParentFormAccessor.Invoke(this), strName))
            {
                MessageBox.Show(Singletons.ResourceText.ReadString(548), Singletons.ResourceText.ReadString(420), (MessageBoxButtons)Singletons.AppSettings.ReadInt(18628), (MessageBoxIcon)Singletons.AppSettings.ReadInt(18632));
                return;
            }

            // The material is removed from the backing list and from the list box, so the two stay
            // in the same order for RebuildList.
            bool dp = materials.Remove(MT);
            materialListBox.Items.Remove(MT);
            // The new selection is counted back from the end of the shortened list.
            materialListBox.SelectedIndex = materialListBox.Items.Count - Singletons.AppSettings.ReadInt(18636);
            // IsModified gets a flag from settings rather than a literal value.
            IsModified = (Singletons.AppSettings.ReadInt(18640) != 0);
        }
    }
}
