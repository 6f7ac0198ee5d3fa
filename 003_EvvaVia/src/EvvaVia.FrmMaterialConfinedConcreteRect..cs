/*
 * Shows a list of strain–stress pairs in a grid and a ZedGraph chart, and builds new
 * MaterialConfinedConcreteRect objects from the form's input boxes. For display, stress values are
 * converted from a unit system whose key is read from AppSettings into the form's current
 * unitSystem. AddMaterial goes the other way: it checks the name, parses the inputs and validates
 * them with ValidateRanges. It then converts them from unitSystem to a settings-selected system
 * and adds the material to both the materials collection and materialListBox.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

using DalbeTec;
using DalbeTec.Material;
using MC;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteRect
        : FrmMaterialBase
    {
        /// <summary>
        /// Rebuilds the grid's data from scratch on each call. Each row holds a 1-based sequence
        /// number, the strain rounded as given, and the stress after unit conversion.
        /// </summary>
        private void BindPointsToGrid(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, double>> lstStrainStress)
        {
            DataTable oDataTable = new DataTable();

            // Add column to DataTable
            oDataTable.Columns.Add(ResourceText.ReadString(431));
            oDataTable.Columns.Add(ResourceText.ReadString(48));
            oDataTable.Columns.Add(ResourceText.ReadString(61));

            int iSequenceNo = 0;

            // Converts from the settings-selected unit system to the form's unitSystem, the
            // reverse direction of the converter in AddMaterial.
            MC.UnitConvert cConverter = new MC.UnitConvert(UnitKey((UnitSystemWidthNexuiz)AppSettings.ReadInt(7700)), UnitKey(unitSystem));

            foreach (KeyValuePair<double, double> oKeyValuePair in lstStrainStress)
            {
                // Incremented before use, so the first pair is numbered 1, the second 2, and so
                // on.
                iSequenceNo += 1;
                DataRow oDataRow = oDataTable.NewRow();
                oDataRow[0] = iSequenceNo.ToString();
                // Strain is rounded but never unit-converted. Stress is converted first and then
                // rounded, so its decimal places apply to the displayed unit.
                oDataRow[1] = Math.Round(oKeyValuePair.Key, AppSettings.ReadInt(7716));
                oDataRow[2] = Math.Round(cConverter.Stress(oKeyValuePair.Value), AppSettings.ReadInt(7724));

                oDataTable.Rows.Add(oDataRow);
            }

            // Assigning a new DataTable replaces the previous contents. The width and sort
            // settings below are applied after binding.
            gridRebarTable.DataSource = oDataTable;

            gridRebarTable.Columns[AppSettings.ReadInt(7728)].Width = AppSettings.ReadInt(7732);

            // Sorting is turned off on every column, so rows stay in sequence-number order and
            // match the plotted curve.
            IEnumerator oEnumerator = gridRebarTable.Columns.GetEnumerator();

            while (oEnumerator.MoveNext())
            {
                DataGridViewColumn oDataGridViewColumn = (DataGridViewColumn)oEnumerator.Current;
                oDataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Draws one curve, since the chart is cleared before plotting. Stress uses the same kind
        /// of conversion as the grid but reads its source unit key from a separate setting.
        /// </summary>
        private void PlotCurve(List<KeyValuePair<double, double>> lstStrainStress)
        {
            // Any exception makes the method return silently. Because the chart is cleared first,
            // a failure after that point leaves it empty.
            try
            {
                ClearChartGraph(chartControl);

                PointPairList oPointPairList = new ZedGraph.PointPairList();

                MC.UnitConvert cConverter = new MC.UnitConvert(UnitKey((UnitSystemWidthNexuiz)AppSettings.ReadInt(7740)), UnitKey(unitSystem));

                foreach (KeyValuePair<double, double> oKeyValuePair in lstStrainStress)
                {
                    double dStrain = oKeyValuePair.Key;
                    // Only the stress value is converted; the strain goes onto the X axis
                    // unchanged.
                    double dStress = cConverter.Stress(oKeyValuePair.Value);

                    oPointPairList.Add(dStrain, dStress);
                }

                string sLabelX = ResourceText.ReadString(48);
                string sLabelY = ResourceText.ReadString(61);

                CreateGraph(chartControl, oPointPairList, Color.Blue, string.Empty, sLabelX, sLabelY);
            }
            catch
            {
                return;
            }
        }

        private void AddMaterial(object sender, EventArgs e)
        {
            try
            {
                string sName = materialNameBox.Text.Trim();

                if (string.IsNullOrEmpty(sName))
                {
                    MessageBox.Show(ResourceText.ReadString(436), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A name is refused if it matches a material already added in this dialog
                // (ordinal, case-sensitive comparison of ToString) or one the main window
                // reports, so names stay unique across both sets.
                foreach (MaterialConfinedConcreteRect oSamplingMaterial in materials)
                {
                    if (oSamplingMaterial.ToString() == sName)
                    {
                        MessageBox.Show(ResourceText.ReadString(491), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                if (BuddyFrm.GetMaterialNames().Contains(sName))
                {
                    MessageBox.Show(ResourceText.ReadString(491), ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // double.Parse throws on empty or malformed text. The catch at the end then shows
                // the exception message and no material is added.
                double dWidth = double.Parse(textBoxWidth.Text);
                double dArea = double.Parse(areaBox.Text);
                double dBarSpacing = double.Parse(barSpacingTextBox.Text);
                double dCover = double.Parse(textBoxCover.Text);
                double dSpacing = double.Parse(textBoxSpacing.Text);
                double dBarDiameter = double.Parse(barDiameterTextBox.Text);
                bool bKNA = false;

                if (shapeComboBox.SelectedIndex == 0)
                    bKNA = true;

                double dDensity = 0;
                double dFirstValue = 0;
                double dElasticModulus = 0;
                double dCornerRadius = 0;
                double dDepth = 0;

                // Shape index 0 reads only the density. Other shapes read the four section values
                // instead. Whichever fields are not read stay 0 and are still passed to
                // ValidateRanges and the constructor.
                if (shapeComboBox.SelectedIndex == 0)
                {
                    bKNA = true;
                    dDensity = double.Parse(densityBox.Text);
                }
                else
                {
                    dFirstValue = double.Parse(firstValueBox.Text);
                    dElasticModulus = double.Parse(elasticModulusBox.Text);
                    dCornerRadius = double.Parse(cornerRadiusTextBox.Text);
                    dDepth = double.Parse(depthBox.Text);
                }

                List<double> lstBarSize = new List<double>();
                // A row contributes a bar size only when its configured column is neither DBNull
                // nor an empty string, so blank rows are skipped. The three column indices are
                // each read from separate settings.
                DataTable oDataTable = gridDataPoints.DataSource as DataTable;

                foreach (DataRow oDataRow in oDataTable.Rows)
                {
                    if (oDataRow[AppSettings.ReadInt(7820)] != DBNull.Value)
                    {
                        if (Convert.ToString(oDataRow[AppSettings.ReadInt(7824)]) != "")
                        {
                            lstBarSize.Add(double.Parse(Convert.ToString(oDataRow[AppSettings.ReadInt(7828)])));
                        }
                    }
                }

                // Receives the raw values in the current unit system, before conversion. A false
                // result stops the method with nothing added and hasChanges untouched.
                if (!ValidateRanges(dWidth, dArea, dCover, dSpacing, dBarDiameter, dBarSpacing, dDensity, dDepth, dCornerRadius, dFirstValue, dElasticModulus, lstBarSize, shapeComboBox.SelectedIndex))
                {
                    return;
                }

                // Width, area and bar spacing go through Stress, depth through Area, and first
                // value, elastic modulus, corner radius and bar sizes through Length. Cover,
                // spacing, bar diameter and density are passed unconverted.
                MC.UnitConvert cConverter = new MC.UnitConvert(UnitKey(unitSystem), UnitKey((UnitSystemWidthNexuiz)AppSettings.ReadInt(7832)));
                double dUnitWidth = cConverter.Stress(dWidth);
                double dUnitArea = cConverter.Stress(dArea);
                double dUnitBarSpacing = cConverter.Stress(dBarSpacing);
                double dUnitDepth = cConverter.Area(dDepth);
                double dUnitFirstValue = cConverter.Length(dFirstValue);
                double dUnitElasticModulus = cConverter.Length(dElasticModulus);
                double dUnitCornerRadius = cConverter.Length(dCornerRadius);
                List<double> lstUnitBarSize = new List<double>();
                foreach (double dBarSize in lstBarSize)
                {
                    lstUnitBarSize.Add(cConverter.Length(dBarSize));
                }
                MaterialConfinedConcreteRect oMaterialConfinedConcreteRect = new MaterialConfinedConcreteRect(sName, dUnitWidth, dUnitArea, dUnitBarSpacing, dCover, dSpacing, dBarDiameter, bKNA, dDensity, dUnitFirstValue, dUnitElasticModulus, dUnitDepth, dUnitCornerRadius, lstUnitBarSize);
                // The same object goes into both materials and the list box, which displays it
                // through ToString. This is also the text the duplicate-name check compares
                // against.
                materials.Add(oMaterialConfinedConcreteRect);

                materialListBox.Items.Add(oMaterialConfinedConcreteRect);
                // Selects the newly added last item. For example, with three existing items, the
                // index becomes 3.
                materialListBox.SelectedIndex = materialListBox.Items.Count - 1;
                hasChanges = true;
            }
            catch (Exception oException)
            {
                // Catches any failure in the steps above, including parsing and conversion, and
                // shows its message as a warning.
                MessageBox.Show(oException.Message, ResourceText.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Setting the index to -1 and back makes ListBox raise its selection-change event again,
        /// even though the same item ends up selected. If nothing was selected, iIndex is -1 and
        /// the index never changes.
        /// </summary>
        private void ResetMaterialListSelection()
        {
            int iIndex = materialListBox.SelectedIndex;
            materialListBox.SelectedIndex = -1;
            materialListBox.SelectedIndex = iIndex;
        }
    }
}
