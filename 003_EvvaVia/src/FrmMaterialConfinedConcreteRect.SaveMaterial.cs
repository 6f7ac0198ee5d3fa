/*
 * Saves the edits for the material selected in the list. It first checks the new name: it must not
 * be empty, a material that is in use cannot be renamed, and the name must not clash with another
 * entry or with a name BuddyFrm reports. Then it parses the text boxes and one grid column, checks
 * the numbers with ValidateRanges, converts some of them through UnitConvert and writes them all
 * onto the selected MaterialConfinedConcreteRect. After that it refreshes the list and sets the
 * form's state flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DalbeTec;
using DalbeTec.Material;
using MC;
using Singletons;

namespace EvvaVia
{
    /// <summary>
    /// 新建或编辑矩形约束混凝土材料的界面
    /// </summary>
    public partial class FrmMaterialConfinedConcreteRect : FrmMaterialBase
    {
        /// <summary>
        /// The selected material is written to only at the end, after every parse, check and
        /// conversion has passed. A FormatException from bad text therefore reaches the catch at
        /// the bottom with the material unchanged.
        /// </summary>
        private void HandleSaveClick(object sender, EventArgs args)
        {
            try
            {
                // With nothing selected there is no material to write to, so the click does
                // nothing.
                if (materialListBox.SelectedItem == null) { return; }
                string nname = materialNameBox.Text.Trim();
                if (string.IsNullOrEmpty(nname))
                {
                    // Whichever button is pressed, the selection is reset and nothing is saved.
                    DialogResult gdResult = MessageBox.Show(StringPool.ReadString(436), StringPool.ReadString(420), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    ResetMaterialListSelection();
                    return;
                }
                MaterialConfinedConcreteRect mcmaterial = materialListBox.SelectedItem as MaterialConfinedConcreteRect;
                // This is read before any change, using the material's current name. It blocks
                // renaming below and later decides whether hasRebar is set.
                bool bIsModify = BuddyFrm.IsMaterialBeUsed(mcmaterial.Name);
                // Keeping the same name is allowed even when the material is in use; only a rename
                // is refused.
                if (nname != mcmaterial.Name)
                {
                    if (bIsModify == true)
                    {
                        DialogResult gdResult = MessageBox.Show(StringPool.ReadString(548), StringPool.ReadString(420), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        ResetMaterialListSelection();
                        return;
                    }
                }
                // Entries are compared by reference, so the selected material never clashes with
                // its own name. For example, renaming "C30" to "C40" stops here when another entry
                // is already named "C40".
                foreach (MaterialConfinedConcreteRect mcmaterial1 in materials)
                {
                    if (mcmaterial1 != mcmaterial)
                    {
                        if (mcmaterial1.Name == nname)
                        {
                            DialogResult gdResult = MessageBox.Show(StringPool.ReadString(491), StringPool.ReadString(420), MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question);
                            ResetMaterialListSelection();
                            return;
                        }
                    }
                }
                // This check runs only on a rename, so saving under the unchanged name cannot
                // match itself in BuddyFrm's names.
                if (nname != mcmaterial.Name)
                {
                    if (BuddyFrm.GetMaterialNames().Contains(nname))
                    {
                        DialogResult gdResult = MessageBox.Show(StringPool.ReadString(491), StringPool.ReadString(420), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        return;
                    }
                }
                // double.Parse uses the current culture. Empty or non-numeric text throws and is
                // reported by the catch below.
                double ratio = double.Parse(textBoxWidth.Text);
                double wide = double.Parse(areaBox.Text);
                double high = double.Parse(barSpacingTextBox.Text);
                double thick = double.Parse(textBoxCover.Text);
                double gapth = double.Parse(textBoxSpacing.Text);
                double gapdis = double.Parse(barDiameterTextBox.Text);
                // FY starts from embedded data, and shape index 0 replaces it with other embedded
                // values.
                bool FY = EmbeddedDataReader.ReadInt(7888) != 0;
                if (shapeComboBox.SelectedIndex == 0)
                {
                    FY = EmbeddedDataReader.ReadInt(7892) != 0;
                }
                double alpha10 = EmbeddedDataReader.ReadDouble(7896);
                double alpha2 = EmbeddedDataReader.ReadDouble(7904);
                double alpha0 = EmbeddedDataReader.ReadDouble(7912);
                double beta10 = EmbeddedDataReader.ReadDouble(7920);
                double beta2 = EmbeddedDataReader.ReadDouble(7928);
                // Shape index 0 takes only alpha10 from the form and keeps the embedded alpha2,
                // alpha0, beta10 and beta2. Every other shape does the reverse: those four come
                // from the form and alpha10 keeps its embedded value.
                if (shapeComboBox.SelectedIndex == 0)
                {
                    FY = EmbeddedDataReader.ReadInt(7936) != 0;
                    alpha10 = double.Parse(densityBox.Text);
                }
                else
                {
                    alpha2 = double.Parse(firstValueBox.Text);
                    alpha0 = double.Parse(elasticModulusBox.Text);
                    beta10 = double.Parse(cornerRadiusTextBox.Text);
                    beta2 = double.Parse(depthBox.Text);
                }
                List<double> restrain = new List<double>();
                // A row counts only if the first column read is not DBNull and the second is not
                // blank; the values are parsed from the second column in row order. If DataSource
                // is not a DataTable, dt is null and the loop throws into the catch.
                DataTable dt = gridDataPoints.DataSource as DataTable;
                foreach (DataRow row in dt.Rows)
                {
                    if (row[EmbeddedDataReader.ReadInt(7940)] != DBNull.Value
                        && !string.IsNullOrWhiteSpace(Convert.ToString(row[EmbeddedDataReader.ReadInt(7944)])))
                    {
                        restrain.Add(double.Parse(Convert.ToString(row[EmbeddedDataReader.ReadInt(7944)])));
                    }
                }
                // The shape index is passed because the two branches above fill different fields.
                // A false result returns before anything is written.
                if (ValidateRanges(ratio, wide, thick, gapth, gapdis, high, alpha10, beta2, beta10, alpha2, alpha0, restrain,
                    shapeComboBox.SelectedIndex) == false) { return; }
                Flag = EmbeddedDataReader.ReadInt(7948) != 0;
                // Values are converted from the form's current unitSystem to the unit system given
                // by an embedded value.
                UnitConvert conv = new UnitConvert(UnitKey(unitSystem),
                    UnitKey((UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(7952)));
                // Only some fields are converted. thick, gapth, gapdis and alpha10 are stored
                // exactly as entered; ratio, wide and high are stresses, beta2 is an area, and
                // alpha2, alpha0, beta10 and the restrain values are lengths.
                double dRatio = conv.Stress(ratio);
                double dWide = conv.Stress(wide);
                double dHigh = conv.Stress(high);
                double dBeta2 = conv.Area(beta2);
                double dAlpha2 = conv.Length(alpha2);
                double dAlpha0 = conv.Length(alpha0);
                double dBeta10 = conv.Length(beta10);
                // Wi receives a newly built list rather than an edited copy of the old one.
                List<double> dRes = new List<double>();
                foreach (var d in restrain)
                {
                    dRes.Add(conv.Length(d));
                }

                mcmaterial.Name = nname;
                mcmaterial.Fc = dRatio;
                mcmaterial.Ft = dWide;
                mcmaterial.Fyh = dHigh;
                mcmaterial.Esu = thick;
                mcmaterial.Xratio = gapth;
                mcmaterial.Yratio = gapdis;
                mcmaterial.Simple = FY;
                mcmaterial.InputKe = alpha10;
                mcmaterial.Bc = dAlpha2;
                mcmaterial.Dc = dAlpha0;
                mcmaterial.As = dBeta2;
                mcmaterial.Sclear = dBeta10;
                mcmaterial.Wi = dRes;
                // This runs after every field is set, so the list shows the new name.
                RefreshMaterialList();

                hasChanges = EmbeddedDataReader.ReadInt(7956) != 0;
                // hasRebar is set only when the material was in use before the save.
                if (bIsModify == true)
                {
                    hasRebar = EmbeddedDataReader.ReadInt(7960) != 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure on the way, such as a parse error, an empty grid source or a
                // conversion error, ends here as a message box.
                DialogResult gdResult = MessageBox.Show(ex.Message, StringPool.ReadString(420), MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
        }
    }
}
