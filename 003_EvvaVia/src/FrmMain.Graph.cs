/*
 * Plots how a chosen strain or stress value of one named shape or bar changes with curvature
 * across the section results in McOutput.secOutput, and copies the same points into SummaryTable.
 * PlotSeries resets chartControl and takes the name to match from columnNames[12]. It then gathers
 * one point per section that has a match and hands the list to AddCurve, which draws it and
 * rescales the axes. ConfigureGraph sets zoom, pan, grid, axis and legend options from
 * EmbeddedDataReader and StringPool values and hooks the context menu builder onto a control;
 * PlotSeries only redraws data on it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using MC;
using Singletons;


namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Rebuilds the chart and SummaryTable for one quantity: dataEnum picks which field is read
        /// from each section, and columnTitle supplies the Y-axis label, while the X value of every
        /// point is the section's curvature.
        /// </summary>
        private void PlotSeries(DataEnum dataEnum, string columnTitle)
        {
            // The whole body runs inside a try with an empty catch, so any exception, for example
            // from a null columnTitle, ends the method silently and can leave the chart reset or
            // partly drawn and SummaryTable partly filled.
            try
            {
                ResetChart(chartControl);

                PointPairList pointList = new PointPairList();

                string shapeNameFromTable =
                    "";

                // Only index 12 of columnNames is used as the name to match; with 12 or fewer
                // entries the name stays empty, so only a shape or bar whose name is the empty
                // string can match.
                if (columnNames.Count > 12)
                {
                    shapeNameFromTable = columnNames[12];
                }

                // currentShapeName is set before any plotting, so it keeps this value even if a
                // later step throws.
                currentShapeName =
                    shapeNameFromTable;

                string shapeName = shapeNameFromTable;

                // Each case walks every section in order and scans its shape list (so) or bar list
                // (bo) for an entry with the matching name; a section without a match adds no
                // point, so the curve can have fewer points than there are sections.
                switch (dataEnum)

                {
                    case DataEnum.ShapeStrainBottom:
                        foreach (var sectionOutput in McOutput.secOutput)
                        {
                            double curvature = sectionOutput.curvature;
                            // -9999 marks that no matching shape was found; a matching value that
                            // is itself exactly -9999 is skipped the same way.
                            double strain = -9999;

                            foreach (var shapeOutput in sectionOutput.so)
                            {
                                if (shapeOutput.shapeName == shapeName)
                                {
                                    strain = shapeOutput.botStrain;
                                    // Stops at the first match, so if several shapes share the
                                    // name only the first one's value is plotted.
                                    break;
                                }
                            }

                            if (strain != -9999)
                            {
                                pointList.Add(curvature,
                                    strain);
                            }
                        }

                        break;

                    case DataEnum.ShapeStrainTop:
                        foreach (var sectionOutput in McOutput.secOutput)
                        {
                            double curvature = sectionOutput.curvature;
                            double strain = -9999;

                            foreach (var shapeOutput in sectionOutput.so)
                            {
                                if (shapeOutput.shapeName == shapeName)
                                {
                                    strain = shapeOutput.topStrain;
                                    break;
                                }
                            }

                            if (strain != -9999)
                            {
                                pointList.Add(curvature,
                                    strain);
                            }
                        }

                        break;

                    case DataEnum.ShapeStressBottom:
                        foreach (var sectionOutput in McOutput.secOutput)
                        {
                            double curvature = sectionOutput.curvature;
                            double stress = -9999;

                            foreach (var shapeOutput in sectionOutput.so)
                            {
                                if (shapeOutput.shapeName == shapeName)
                                {
                                    stress = shapeOutput.botStress;
                                    break;
                                }
                            }

                            if (stress != -9999)
                            {
                                pointList.Add(curvature, stress);
                            }
                        }

                        break;

                    case DataEnum.ShapeStressTop:
                        foreach (var sectionOutput in McOutput.secOutput)
                        {
                            double curvature = sectionOutput.curvature;
                            double stress = -9999;

                            foreach (var shapeOutput in sectionOutput.so)
                            {
                                if (shapeOutput.shapeName == shapeName)
                                {
                                    stress = shapeOutput.topStress;
                                    break;
                                }
                            }

                            if (stress != -9999)
                            {
                                pointList.Add(curvature, stress);
                            }
                        }

                        break;

                    // Bars are matched by barName against the same name taken from
                    // columnNames[12], with the same first-match and -9999 rules as the shape
                    // cases.
                    case DataEnum.BarStrain:
                        foreach (var sectionOutput in McOutput.secOutput)
                        {
                            double curvature = sectionOutput.curvature;
                            double strain = -9999;

                            foreach (var barOutput in sectionOutput.bo)
                            {
                                if (barOutput.barName == shapeName)
                                {
                                    strain = barOutput.strain;
                                    break;
                                }
                            }

                            if (strain != -9999)
                            {
                                pointList.Add(curvature,
                                    strain);
                            }
                        }

                        break;

                    case DataEnum.BarStress:
                        foreach (var sectionOutput in McOutput.secOutput)
                        {
                            double curvature = sectionOutput.curvature;
                            double stress = -9999;

                            foreach (var barOutput in sectionOutput.bo)
                            {
                                if (barOutput.barName == shapeName)
                                {
                                    stress = barOutput.stress;
                                    break;
                                }
                            }

                            if (stress != -9999)
                            {
                                pointList.Add(curvature, stress);
                            }
                        }

                        break;

                    // None, like any value without its own case, leaves pointList empty, producing
                    // an empty curve and a table with headers but no rows.
                    case DataEnum.None: break;

                    default:
                        pointList.Clear();
                        break;
                }

                string xAxisTitle =
                    "CURVATURE";

                // The text before the first '(' becomes the label, so "Stress (MPa)" keeps only
                // the part before "(MPa)"; a title with no '(' is used whole.
                string[] tableColumnSplit = columnTitle.Split(new char[] { '(' },
                    (StringSplitOptions)EmbeddedDataReader.ReadInt(12960)); //This removes the units from the column name.

                string yAxisTitle = tableColumnSplit[0];

                // Only the chart's Y-axis label is replaced when it equals this pooled string; the
                // table header below still uses tableColumnSplit[0].
                if (yAxisTitle == StringPool.ReadString(18610))
                {
                    yAxisTitle = StringPool.ReadString(18623);
                }

                // The curve is drawn in red with no legend text on the pane reset at the start.
                AddCurve(chartControl, pointList, Color.Red, "", xAxisTitle, yAxisTitle);

                // SummaryTable is replaced with a new object rather than cleared, so code still
                // holding the previous table keeps its old rows.
                SummaryTable = new DataTable(); //Create the new data table.

                // Add some columns to the datatable
                DataColumn dtColumn2;

                // row[0] and row[1] below rely on this column order: curvature first, then the
                // plotted value.
                dtColumn2 = SummaryTable.Columns.Add(xAxisTitle);
                dtColumn2 = SummaryTable.Columns.Add(tableColumnSplit[0]);

                //Copy data into the datatable from the graph.                    
                PointPair[] pArr = pointList.ToArray();

                // One row is added per plotted point, in the same order, so the table matches the
                // curve in count and order.
                foreach (PointPair pPair in pArr)
                {
                    DataRow row = SummaryTable.NewRow();
                    // Values go through this.ValidateNum before being stored, so the table may show
                    // them differently from the chart's raw doubles.
                    row[0] =
                        this.ValidateNum(pPair.X); //store the curvature under the first column
                    row[1] =
                        this.ValidateNum(pPair.Y); //store the value under the second column

                    //Add the row to the table
                    SummaryTable.Rows.Add(row);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the points as a new line without symbols on top of whatever curves the pane already
        /// holds; callers wanting a single curve must empty the pane first, and PlotSeries calls
        /// ResetChart before it.
        /// </summary>
        private void AddCurve(ZedGraphControl zgc, PointPairList points, Color color, string legend,
            string XAxisTitle, string YAxisTitle)
        {
            GraphPane myPane = zgc.GraphPane;
            LineItem myCurve = myPane.AddCurve(legend, points, color,
                SymbolType.None);
            // The pane title is always cleared, so only the axis titles carry text.
            myPane.Title.Text = "";
            myPane.XAxis.Title.Text = XAxisTitle;
            myPane.YAxis.Title.Text = YAxisTitle;
            myCurve.Line.Width = EmbeddedDataReader.ReadFloat(12992);
            myCurve.Line.IsSmooth = EmbeddedDataReader.ReadInt(12996) != 0;
            // AxisChange recomputes the axis ranges for the new points and has to come before
            // Invalidate, which only schedules a repaint; without it the axes keep their old
            // scale.
            zgc.AxisChange();
            zgc.Invalidate();
        }

        /// <summary>
        /// Sets interaction and appearance on the control and its pane, all from EmbeddedDataReader
        /// and StringPool values; these settings stay on the control across later PlotSeries calls.
        /// </summary>
        private void ConfigureGraph(ZedGraphControl zgc)
        {
            zgc.IsShowPointValues = EmbeddedDataReader.ReadInt(13000) != 0;
            zgc.PointValueFormat = StringPool.ReadString(43);
            // The zoom and pan buttons are cast straight from stored integers, so they take
            // whatever MouseButtons flags those integers encode.
            zgc.ZoomButtons = (MouseButtons)EmbeddedDataReader.ReadInt(13004);
            zgc.PanButtons = (MouseButtons)EmbeddedDataReader.ReadInt(13008);
            zgc.ZoomStepFraction = EmbeddedDataReader.ReadDouble(13012);
            zgc.IsZoomOnMouseCenter = EmbeddedDataReader.ReadInt(13020) != 0;

            GraphPane myPane = zgc.GraphPane;

            // IsOmitMag decides whether ZedGraph leaves out the magnitude factor, such as a power
            // of ten, that it can append to an axis title.
            myPane.XAxis.Title.IsOmitMag = EmbeddedDataReader.ReadInt(13024) != 0;
            myPane.YAxis.Title.IsOmitMag = EmbeddedDataReader.ReadInt(13028) != 0;
            myPane.XAxis.Title.FontSpec.Size = EmbeddedDataReader.ReadFloat(13032);
            myPane.YAxis.Title.FontSpec.Size = EmbeddedDataReader.ReadFloat(13036);

            myPane.XAxis.MajorGrid.IsVisible = EmbeddedDataReader.ReadInt(13040) != 0;
            myPane.XAxis.MajorGrid.Color = Color.LightGray;
            myPane.XAxis.MajorGrid.PenWidth = EmbeddedDataReader.ReadFloat(13044);
            myPane.YAxis.MajorGrid.Color = Color.LightGray;
            myPane.YAxis.MajorGrid.PenWidth = EmbeddedDataReader.ReadFloat(13048);
            myPane.XAxis.MinorGrid.IsVisible = EmbeddedDataReader.ReadInt(13052) != 0;
            myPane.YAxis.MinorGrid.IsVisible = EmbeddedDataReader.ReadInt(13056) != 0;
            myPane.YAxis.MajorGrid.IsVisible = EmbeddedDataReader.ReadInt(13060) != 0;

            // Cross sets where each axis meets the other, measured in the other axis's scale
            // units.
            myPane.XAxis.Cross = EmbeddedDataReader.ReadDouble(13064);
            myPane.YAxis.Cross = EmbeddedDataReader.ReadDouble(13072);

            myPane.Legend.Border.IsVisible = EmbeddedDataReader.ReadInt(13080) != 0;
            myPane.Legend.FontSpec.Size = EmbeddedDataReader.ReadFloat(13084);

            // The handler is attached with +=, so calling ConfigureGraph twice on the same control
            // registers BuildGraphContextMenu twice.
            zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(BuildGraphContextMenu);
        }
    }
}
