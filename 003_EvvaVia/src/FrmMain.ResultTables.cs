/*
 * Turns calculation output into display tables, resets material fields, marks CAD shapes by
 * material type, sets up both CAD controls, deletes files named from the form title, and updates a
 * scroll caption. BuildResultTables takes the per-section results and returns the tables with
 * matching names and stacked start points. The other helpers each act on either cadControl1 or
 * cadControl2 or on the passed input.
 */
using DalbeTec;
using DalbeTec.Shape;
using DalbeTec.UI;
using MC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace EvvaVia {
    public partial class FrmMain : Form {
        /// <summary>
        /// Returns a summary table, then one table per listed shape, then one per listed bar.
        /// dtNameList follows that order exactly, and tabNameList holds only the shape names. Each
        /// section's shape and bar lists must line up by index with the template section's lists.
        /// </summary>
        private List<DataTable> BuildResultTables(List<SectionOutput> mcOutput, UnitSystemWidthNexuiz unit, out List<Point> startPoints,
                                               out List<string> dtNameList, out int length, out List<string> tabNameList)
        {
            List<DataTable> list = new List<DataTable>();
            startPoints = new List<Point>();
            dtNameList = new List<string>();
            tabNameList = new List<string>();
            length = Constant.INIT_NUMBER;
            // With too few sections, every out list is still created, so callers get empty lists
            // rather than null.
            if (mcOutput.Count < Constant.INCREASE)
            {
                return list;
            }
            DataTable shapeTable = BuildUnitSettingsTable();
            List<DataTable> shapeDTbefore = new List<DataTable>();
            List<DataTable> barDTbefore = new List<DataTable>();
            // The summary table gets one row per section, and its order column counts up from the
            // current row count.
            foreach (SectionOutput so in mcOutput)
            {
                DataRow dr = shapeTable.NewRow();
                dr[Constant.ORDER] = shapeTable.Rows.Count + Constant.INCREASE;
                dr[Constant.TSTRAIN] = so.topStrain;
                dr[Constant.BSTRAIN] = so.botStrain;
                dr[Constant.CONTHICK] = so.na;
                dr[Constant.CURVATURE] = so.curvature;
                dr[Constant.MOMENT] = so.moment;
                shapeTable.Rows.Add(dr);
            }
            dtNameList.Add(Language.Resource.SECTIONOUTPUT);
            // The template section's shapes decide which tables exist. Only names found in
            // columnNames get a table, and index i is then read from every section.
            for (int i = Constant.INIT_NUMBER; i < mcOutput[Constant.PROFILERESULT_LIST_INDEX].so.Count; i++)
            {
                if (columnNames.Contains(mcOutput[Constant.PROFILERESULT_LIST_INDEX].so[i].shapeName))
                {
                    DataTable shapeDT = BuildLayoutTable();
                    foreach (SectionOutput so in mcOutput)
                    {
                        ShapeOutput ooo = so.so[i];
                        DataRow dr = shapeDT.NewRow();
                        dr[Constant.ORDER] = shapeDT.Rows.Count + Constant.INCREASE;
                        dr[Constant.TSTRAIN] = ooo.topStrain;
                        dr[Constant.BSTRAIN] = ooo.botStrain;
                        dr[Constant.TSTRESS] = ooo.topStress;
                        dr[Constant.BSTRESS] = ooo.botStress;
                        shapeDT.Rows.Add(dr);
                    }
                    shapeDTbefore.Add(shapeDT);
                    string str = Language.Resource.RESULTTABLENAMESHAPE + mcOutput[Constant.PROFILERESULT_LIST_INDEX].so[i].shapeName;
                    dtNameList.Add(str);
                    tabNameList.Add(str);
                }
            }
            // length counts the shape tables plus the summary table, which excludes the bar
            // tables.
            length = shapeDTbefore.Count + Constant.INCREASE;
            for (int i = Constant.INIT_NUMBER; i < mcOutput[Constant.PROFILERESULT_LIST_INDEX].bo.Count; i++)
            {
                if (columnNames.Contains(mcOutput[Constant.PROFILERESULT_LIST_INDEX].bo[i].barName))
                {
                    DataTable barDT = BuildSecondaryLayoutTable();
                    foreach (SectionOutput so in mcOutput)
                    {
                        BarOutput bo = so.bo[i];
                        DataRow dr = barDT.NewRow();
                        dr[Constant.ORDER] = barDT.Rows.Count + Constant.INCREASE;
                        dr[Constant.BARSTRAIN] = bo.strain;
                        dr[Constant.BARSTRESS] = bo.stress;
                        barDT.Rows.Add(dr);
                    }
                    barDTbefore.Add(barDT);
                    string str = Language.Resource.RESULTTABLENAMEBAR + mcOutput[Constant.PROFILERESULT_LIST_INDEX].bo[i].barName;
                    // Bar table names go only into dtNameList, not tabNameList.
                    dtNameList.Add(str);
                }
            }
            // This insertion order has to match the order in which names were added to dtNameList.
            list.Add(shapeTable);
            list.AddRange(shapeDTbefore);
            list.AddRange(barDTbefore);
            int shapeStartPointX = Constant.SHAPESTARTX;
            int shapeStartPointY = Constant.SHAPESTARTY;
            // Tables stack downward from the same X. A table with 6 columns moves the next start
            // down by 6 plus ROWSPACE, so the step depends on column count, not row count.
            foreach (DataTable dt in list)
            {
                startPoints.Add(new Point(shapeStartPointX, shapeStartPointY));
                shapeStartPointY = shapeStartPointY + dt.Columns.Count + Constant.ROWSPACE;
            }
            return list;
        }

        /// <summary>
        /// Sets both the material type and the material name to null on every shape and bar whose
        /// type equals the background value. A null input returns with nothing changed.
        /// </summary>
        private void ClearMaterials(MCInput mcinput)
        {
            if (mcinput == null)
            {
                return;
            }
            for (int i = Constant.INIT_NUMBER; i < mcinput.shapes.Count; i++)
            {
                if (Language.Language_zh.BACKGROUND.Equals(mcinput.shapes[i].materialType))
                {
                    mcinput.shapes[i].materialType = null;
                    mcinput.shapes[i].materialName = null;
                }
            }
            for (int i = Constant.INIT_NUMBER; i < mcinput.bars.Count; i++)
            {
                if (Language.Language_zh.BACKGROUND.Equals(mcinput.bars[i].materialType))
                {
                    mcinput.bars[i].materialType = null;
                    mcinput.bars[i].materialName = null;
                }
            }
        }

        /// <summary>
        /// Marks every shape selected first. Each typed shape whose material type equals the
        /// literal is then unselected and sets the result to true. The return value therefore
        /// reports whether any such shape exists, not the prior selection.
        /// </summary>
        private bool HasSelectedShape()
        {
            List<CadShape> shapes = cadControl1.GetAllShapes();
            bool isSelected = false;
            for (int i = Constant.INIT_NUMBER; i < shapes.Count; i++)
            {
                shapes[i].IsSelected = true;
                if (shapes[i].Type != default(ShapeType))
                {
                    if ("岔骨".Equals(shapes[i].MaterialType))
                    {
                        shapes[i].IsSelected = false;
                        isSelected = true;
                    }
                }
            }
            // Repaints so that the selection changes just made appear on screen.
            cadControl1.Invalidate();
            return isSelected;
        }

        /// <summary>
        /// Both property grids get the same title, and cadControl2 starts with the select tool and
        /// every shape selected. LoadSettings runs last.
        /// </summary>
        private void InitializeCadControls()
        {
            Function.DisableDoubleBuffering(this.cadControl2.PropertyGridControl);
            string text = this.Text + Language.Resource.PROPERTY + Constant.CHINESE_COLON;
            this.cadControl1.PropertyGridControl.Title = text;
            this.cadControl2.PropertyGridControl.Title = text;
            this.cadControl2.CurrentTool = CurrentTool.SelectTool;
            this.cadControl2.SelectAll();
            LoadSettings();
        }

        private void LoadSettings()
        {
            // The key is built like the grid title in InitializeCadControls, so it names a file
            // path equal to that title text.
            string key = this.Text + Language.Resource.PROPERTY + Constant.CHINESE_COLON;
            string strLCLMax = this.Text + Language.Resource.LCL_MAX_BUTTON;
            string strLCLMin = this.Text + Language.Resource.LCL_MIN_BUTTON;
            // Deletes a directory and two files whose paths come from the form text plus resource
            // strings. The directory delete is recursive, so everything under it is removed.
            if (Directory.Exists(strLCLMin))
            {
                Directory.Delete(strLCLMin, true);
            }
            if (File.Exists(key))
            {
                File.Delete(key);
            }
            if (File.Exists(strLCLMax))
            {
                File.Delete(strLCLMax);
            }
        }

        private void OnPositionScroll(object sender, ScrollEventArgs e)
        {
            // Shows the scroll value offset by INCREASE.
            int position = horizontalScrollBar.Value + Constant.INCREASE;
            this.captionLabel.Text = position.ToString();
        }

        /// <summary>
        /// Returns the name of the first cadControl2 shape whose Type equals the given value, or
        /// the undefined label text if none matches.
        /// </summary>
        private string FindShapeAttribute(string materialType)
        {
            List<CadShape> cadShapeList = cadControl2.GetAllShapes();
            foreach (CadShape shape in cadShapeList)
            {
                if (shape.Type.Equals(materialType))
                {
                    return shape.Name;
                }
            }
            return Language.Resource.UNDEFINED_LABEL_TEXT;
        }
    }
}
