/*
 * Turns structural analysis results into two-column tables of label and text value for display.
 * MCOutput2DataTable lays out a fixed summary of an MCOutput. Interactive2DataTable lists
 * section-level values and then detail blocks for the shapes and bars whose names the caller
 * selected. It also reports the row positions of its headings through an out list. Every number
 * passes through ValidateNum, so all tables share one format. The row lists built here become a
 * DataTable only in EnumeratorToDataTable.
 */
using MC;
using System;
using System.Collections.Generic;
using System.Data;

namespace EvvaVia
{
    public static class MCOutputBridge
    {
        /// <summary>
        /// Returns null for a null input. Otherwise it returns ten rows in a fixed order: an empty
        /// spacer row, then nine labelled values.
        /// </summary>
        public static DataTable MCOutput2DataTable(MCOutput mc)
        {
            if (mc == null)
            {
                return null;
            }

            var dataSource = new List<OutputDataModel>
                {
                    new OutputDataModel() {Name = "", Value = ""}
                };

            dataSource.Add(new OutputDataModel
                {
                    Name = "Axial : ",
                    Value = ValidateNum(mc.axial)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "Area (mm²) : ",
                    Value = ValidateNum(mc.area)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "cgX (mm) : ",
                    Value = ValidateNum(mc.cgx)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "cgY (mm) : ",
                    Value = ValidateNum(mc.cgy)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "Moment of inertia (mm⁴) : ",
                    Value = ValidateNum(mc.moi)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "# of Materials : ",
                    Value = ValidateNum(mc.numMat)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "# of Bars : ",
                    Value = ValidateNum(mc.numBars)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "Bar Area (mm²) : ",
                    Value = ValidateNum(mc.barArea)
                });

            // The ratio is scaled to a percentage before formatting, so 0.0125 becomes 1.25 and
            // then "1.25(%)". A ratio of 0.00005 scales to 0.005, which falls in the scientific
            // branch and gives "5.00E-03(%)".
            dataSource.Add(new OutputDataModel
            {
                Name = "Bar/gross area ratio : ",
                Value = ValidateNum(mc.reinfRatio * 100) + "(%)"
            });

            return EnumeratorToDataTable(dataSource);
        }

        /// <summary>
        /// Validate number and convert to string
        /// </summary>
        public static string ValidateNum(double value)
        {
            // Magnitudes above 1e5 are rounded to two decimals and printed with the default
            // format, e.g. 123456.789 gives "123456.79". Nonzero magnitudes below 0.01, such as
            // strains and curvatures, use "0.00E+00", so 0.0035 gives "3.50E-03". Other values use
            // "#0.00". All branches follow the current culture's decimal separator.
            if (Math.Abs(value) > 1e5)
            {
                var v = Math.Round(value, 2);
                return v.ToString();
            }
            // An exact zero skips this branch and reaches "#0.00", giving "0.00" rather than a
            // scientific form.
            if (value != 0 && Math.Abs(value) < 0.01)
                return value.ToString("0.00E+00");
            // The edges of the range land here: exactly 1e5 gives "100000.00" and exactly 0.01
            // gives "0.01". Likewise 12.5 gives "12.50".
            return value.ToString("#0.00");
        }

        /// <summary>
        /// titleRowIndex is assigned before the null check, so a caller gets an empty list even
        /// when the table is null. Each index it holds is the position of a heading row in the
        /// returned table.
        /// </summary>
        public static DataTable Interactive2DataTable(SectionOutput section, List<string> selectedNames, out List<int> titleRowIndex)
        {
            titleRowIndex = new List<int>();

            if (section == null)
            {
                return null;
            }

            var dataSource = new List<OutputDataModel> { new OutputDataModel { Name = "Interactive Analysis", Value = "" } };
            var model = Outputmodel(section);

            // The first heading is always row 0.
            titleRowIndex.Add(dataSource.Count - 1);

            if (model != null)
            {
                foreach (var outputDataModel in model)
                {
                    dataSource.Add(new OutputDataModel {Name = outputDataModel.Name, Value = outputDataModel.Value});
                }
            }

            // With no selection the table holds only the heading and the five section rows, six
            // rows in all, and titleRowIndex is [0].
            if (selectedNames == null || selectedNames.Count < 1)
            {
                return EnumeratorToDataTable(dataSource);
            }

            // Each filter keeps the order of the section's own lists. It matches names exactly and
            // case-sensitively through List.Contains. A name repeated in selectedNames still adds
            // its item once, and a name can match both a shape and a bar.
            var shape = section.so;
            var bar = section.bo;
            var filtedShape = new List<ShapeOutput>();
            var filtedBar = new List<BarOutput>();
            foreach (var item in shape)
            {
                if (selectedNames.Contains(item.shapeName))
                {
                    filtedShape.Add(item);
                }
            }

            foreach (var item in bar)
            {
                if (selectedNames.Contains(item.barName))
                {
                    filtedBar.Add(item);
                }
            }

            // Each group adds a blank spacer, then a heading whose index is recorded, then each
            // item's rows followed by a blank row. Take one selected concrete shape and one bar.
            // Rows 0 to 5 are the heading and the section values, and row 6 is blank. Row 7 is the
            // shape heading, so 7 is recorded. Rows 8 to 15 are the shape's eight rows and row 16
            // is blank. Row 17 is blank and row 18 is the bar heading, so 18 is recorded.
            if (filtedShape.Count > 0)
            {
                dataSource.Add(new OutputDataModel { Name = "", Value = "" });
                dataSource.Add(new OutputDataModel {Name = "Shape Stress and Strain", Value = ""});

                titleRowIndex.Add(dataSource.Count - 1);
                if (filtedShape != null)
                {
                    foreach (var item in filtedShape)
                    {
                        var itemShape = DealWithShapeOutput(item);
                        if (itemShape != null)
                        {
                            foreach (var outputDataModel in itemShape)
                            {
                                dataSource.Add(new OutputDataModel { Name = outputDataModel.Name, Value = outputDataModel.Value });
                            }
                            dataSource.Add(new OutputDataModel { Name = "", Value = ""});
                        }
                    }
                }
            }

            // A group with no matching items adds neither its spacer nor its heading, so
            // titleRowIndex has one, two or three entries.
            if (filtedBar.Count > 0)
            {
                dataSource.Add(new OutputDataModel { Name = "", Value = "" });
                dataSource.Add(new OutputDataModel {Name = "Bar Stress", Value = ""});

                titleRowIndex.Add(dataSource.Count - 1);
                if (filtedBar != null)
                {
                    foreach (var item in filtedBar)
                    {
                        var itembar = DealWithBarOutput(item);
                        if (itembar != null)
                        {
                            foreach (var outputDataModel in itembar)
                            {
                                dataSource.Add(new OutputDataModel { Name = outputDataModel.Name, Value = outputDataModel.Value });
                            }
                            dataSource.Add(new OutputDataModel { Name = "", Value = ""});
                        }
                    }
                }
            }

            return EnumeratorToDataTable(dataSource);
        }

        /// <summary>
        /// DealWith Single BarOutput
        /// </summary>
        private static List<OutputDataModel> DealWithBarOutput(BarOutput mc)
        {
            if (mc == null)
            {
                return null;
            }

            var dataSource = new List<OutputDataModel>();

            dataSource.Add(new OutputDataModel
            {
                Name = "Name : ",
                Value = mc.barName
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Material : ",
                Value = mc.materialName
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Area (mm²) : ",
                Value = ValidateNum(mc.barArea)
            });

            dataSource.Add(new OutputDataModel
                {
                    Name = "X (mm) : ",
                    Value = ValidateNum(mc.x)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "Y (mm) : ",
                    Value = ValidateNum(mc.y)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "Strain : ",
                    Value = ValidateNum(mc.strain)
                });

            dataSource.Add(new OutputDataModel
                {
                    Name = "Stress (MPa) : ",
                    Value = ValidateNum(mc.stress)
                });

            dataSource.Add(new OutputDataModel
            {
                Name = "Prestrain : ",
                Value = ValidateNum(mc.prestrain)
            });

            return dataSource;
        }

        /// <summary>
        /// Builds the rows for one shape: six rows always, plus the two stress rows for concrete.
        /// </summary>
        private static List<OutputDataModel> DealWithShapeOutput(ShapeOutput mc)
        {
            if (mc == null)
            {
                return null;
            }

            var dataSource = new List<OutputDataModel>();

            dataSource.Add(new OutputDataModel
            {
                Name = "Name : ",
                Value = mc.shapeName
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Material : ",
                Value = mc.materialName
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Top Coordinate (mm) : ",
                Value = ValidateNum(mc.topCoord)
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Bottom Coordinate (mm) : ",
                Value = ValidateNum(mc.botCoord)
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Top Strain : ",
                Value = ValidateNum(mc.topStrain)
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Bottom Strain : ",
                Value = ValidateNum(mc.botStrain)
            });

            // The material name is trimmed and lowercased before the comparison, so " Concrete "
            // also matches. A concrete shape gives eight rows and any other material gives six.
            if (mc.materialName.Trim().ToLower().Equals("concrete"))
            {
                dataSource.Add(new OutputDataModel
                {
                    Name = "TOP Stress (MPa): ",
                    Value = ValidateNum(mc.topStress)
                });

                dataSource.Add(new OutputDataModel
                {
                    Name = "Bottom Stress (MPa): ",
                    Value = ValidateNum(mc.botStress)
                });
            }

            return dataSource;
        }

        /// <summary>
        /// deal with section output
        /// </summary>
        private static List<OutputDataModel> Outputmodel(SectionOutput mc)
        {
            if (mc == null)
            {
                return null;
            }

            var dataSource = new List<OutputDataModel>
                {
                    new OutputDataModel
                    {
                        Name = "INA # : ",
                        Value = ValidateNum(mc.na)
                    }
                };

            dataSource.Add(new OutputDataModel
            {
                Name = "Moment : ",
                Value = ValidateNum(mc.moment)
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Curvature : ",
                Value = ValidateNum(mc.curvature)
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Top Strain : ",
                Value = ValidateNum(mc.topStrain)
            });

            dataSource.Add(new OutputDataModel
            {
                Name = "Bottom Strain : ",
                Value = ValidateNum(mc.botStrain)
            });

            return dataSource;
        }

        /// <summary>
        /// Copies each item to one row, in list order. An empty list gives a table with both
        /// columns and no rows.
        /// </summary>
        private static DataTable EnumeratorToDataTable(List<OutputDataModel> mc)
        {
            if (mc == null)
            {
                return null;
            }

            var dt = new DataTable();

            // Rows are filled by position, so dr[0] and dr[1] write into the two columns added
            // here in this order.
            var colName = dt.Columns.Add("Information");
            // A column added by name alone takes the string type, which matches the text values
            // stored in it.
            var colValue = dt.Columns.Add("Value");

            foreach (var item in mc)
            {
                var dr = dt.NewRow();

                dr[0] = item.Name;
                dr[1] = item.Value;

                // NewRow only creates a row with the table's schema. The row belongs to the table
                // once it is added here.
                dt.Rows.Add(dr);
            }

            return dt;
        }

    }
}
