/*
 * Collects the moment-curvature results for a cross section and writes them as a CSV report. It
 * also defines a strip that holds an area and centroid, and a material whose stress-strain curve
 * is stored as paired point lists and looked up by strain. MCOutput holds section-wide properties
 * plus one SectionOutput per analysis point. Export_MCOutput walks that list several times: once
 * for the section forces, then once per shape and once per bar, so every entry must carry its
 * shape and bar results in the same order. Material lookups rely on the constructor getting its
 * points sorted by increasing strain.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MC
{
    public class MCOutput
    {
        // cross-section properties
        public double area, cgx, cgy, moi;
        /// <summary>
        /// The counts are doubles but bound the shape and bar index loops in the export, so each
        /// SectionOutput needs at least numShapes shape entries and numBars bar entries.
        /// </summary>
        public double numMat, numShapes, numBars, barArea;
        public double reinfRatio, axial;
        /// <summary>
        /// Each entry becomes one numbered row in every table; the first entry also supplies the
        /// shape and bar labels.
        /// </summary>
        public List<SectionOutput> secOutput;
        public string Title;
        
        public MCOutput()
        {
            secOutput = new List<SectionOutput>();
        }

        // output .csv file
        public void Export_MCOutput(string folderPath)
        {
            // check for directory
            if (!Directory.Exists(folderPath)) { DirectoryInfo di = Directory.CreateDirectory(folderPath); }
            // StreamWriter opened on a path without an append flag replaces any earlier results
            // file here.
            string resultsPath =  Path.Combine(folderPath, "results_moment.csv");

            // write txt file
            TextWriter tw = new StreamWriter(resultsPath);
            // return is section is empty
            if (secOutput.Count == 0) { tw.Close(); return; }

            // print axial force and cross-sectional properties
            tw.WriteLine("Section properties");
            tw.WriteLine("Axial force, {0}", axial);
            tw.WriteLine("Area, {0}", area);
            tw.WriteLine("CGx, {0}", cgx);
            tw.WriteLine("CGy, {0}", cgy);
            tw.WriteLine("MOI, {0}", moi);
            tw.WriteLine("No. Materials, {0}", numMat);
            tw.WriteLine("No. Bars, {0}", numBars);
            tw.WriteLine("Bar Area, {0}", barArea);
            tw.WriteLine("Reinforcing Ratio, {0}", reinfRatio);
            tw.WriteLine(",,,,");   // formatting
            tw.WriteLine(string.Empty);
            
            // print the results for each shape
            tw.WriteLine("Section Forces and Deformations");
            tw.WriteLine("PointNum,Na,Mx,Curvature,TopEps,BotEps,");
            // Point numbers start at 1; i is then reused as a 0-based shape and bar index.
            int i = 1;
            foreach (SectionOutput so in secOutput)
            {
                tw.WriteLine("{0},{1},{2},{3},{4},{5},",
                        i, so.na, so.moment, so.curvature, so.topStrain, so.botStrain);
                i += 1;
            }
            tw.WriteLine(",,,,");   // formatting
            tw.WriteLine(string.Empty);

            // print out the stresses and strains per shape
            tw.WriteLine("Stress and Strain in Shapes");
            // Each shape's block takes its labels from the first point, then lists one row per
            // point, so row j here matches PointNum j above.
            for (i = 0; i < numShapes; i += 1)
            {
                tw.WriteLine("ShapeNo.,{0}", secOutput[0].so[i].shapeName);
                tw.WriteLine("Material,{0}", secOutput[0].so[i].materialName);
                tw.WriteLine("TopCoord,{0}", secOutput[0].so[i].topCoord);
                tw.WriteLine("BotCoord,{0}", secOutput[0].so[i].botCoord);
                tw.WriteLine("No.,TopEps,BotEps,TopStrss,BotStrss");
                int j = 1;
                foreach (SectionOutput so in secOutput)
                {
                    tw.WriteLine("{0},{1},{2},{3},{4},",
                                            j,
                                            so.so[i].topStrain, so.so[i].botStrain,
                                            so.so[i].topStress, so.so[i].botStress);
                    j += 1;
                }
                tw.WriteLine(",,,,");   // formatting
                tw.WriteLine(string.Empty);
            }

            // print out the strains and stresses in bars as function of curvature
            tw.WriteLine("Stress and Strain as function of Curvature");
            // Bars follow the same pattern: fixed bar data comes from the first point, and strain
            // and stress come from every point in order.
            for (i = 0; i < numBars; i += 1)
            {
                tw.WriteLine("BarNo.,{0}",
                    secOutput[0].bo[i].barName);
                tw.WriteLine("Material,{0}",
                    secOutput[0].bo[i].materialName);
                tw.WriteLine("BarArea,{0}",
                    secOutput[0].bo[i].barArea);
                tw.WriteLine("X,{0}",
                    secOutput[0].bo[i].x);
                tw.WriteLine("Y,{0}",
                    secOutput[0].bo[i].y);
                tw.WriteLine("PreStrain,{0}",
                    secOutput[0].bo[i].prestrain);
                tw.WriteLine("No.,Strain,Stress");
                int j = 1;
                foreach (SectionOutput so in secOutput)
                {
                    tw.WriteLine("{0},{1},{2}",
                         j,
                         so.bo[i].strain, so.bo[i].stress);
                    j += 1;
                }
                tw.WriteLine(",,,,");   // formatting
                tw.WriteLine(string.Empty);
            }

            // Closing flushes the buffered text to disk.
            tw.Close();
        }
    } // class MCOutput

    public partial class Strip
    {
        
        private double _area, _cgx, _cgy;

        public Strip(double area = 0.0, double cgx = 0.0, double cgy = 0.0)
        {
            this.area = area;
            this.cgx = cgx;
            this.cgy = cgy;
        }

        public double area
        {
            get { return _area; }
            set { _area = value; }
        }

        public double cgx
        {
            get { return _cgx; }
            set { _cgx = value; }
        }

        public double cgy
        {
            get { return _cgy; }
            set { _cgy = value; }
        }

    } // class Strip

    public partial class Material
    {
        public List<double> strain = new List<double>();
        public List<double> stress = new List<double>();
        private int _numPoints;
        private string _id;
        private double _maxStrainCompress, _maxStrainTension;

        /// <summary>
        /// The points must be ordered by strain from most compressive to most tensile, because the
        /// first and last keys become the strain limits.
        /// </summary>
        public Material(List<KeyValuePair<double, double>> ss, string ID = null)
        {
            this.ID = ID;
            _numPoints = ss.Count;

            // For example, points (-0.003,-30),(0,0),(0.002,400) give limits -0.003 and 0.002.
            this.maxCompStrain = ss[0].Key;
            this.maxTenStrain = ss[_numPoints - 1].Key;

            for (int i = 0; i < _numPoints; i += 1)
            {
                this.strain.Add(ss[i].Key);
                this.stress.Add(ss[i].Value);
            }
        }

        public string ID
        {
            get { return _id; }
            private set { _id = value; }
        }

        public double maxCompStrain
        {
            get { return _maxStrainCompress; }
            private set { _maxStrainCompress = value; }
        }

        public double maxTenStrain
        {
            get { return _maxStrainTension; }
            private set { _maxStrainTension = value; }
        }        

        public double StrainToStress(double strain)
        {
            // Strains outside the curve return zero stress rather than extrapolating.
            if (strain < this.maxCompStrain || strain > this.maxTenStrain)
            {
                return 0.0;
            }
            // The scan finds the first segment whose endpoints bracket the strain. Using the
            // points above, 0.001 fails at i=0 because 0 < 0.001. It succeeds at i=1 and
            // interpolates between (0,0) and (0.002,400).
            for (int i = 0; i < _numPoints; i += 1)
            {
                if (this.strain[i] <= strain)
                {
                    if (this.strain[i + 1] >= strain)
                    {
                        return Interpolate(this.strain[i], stress[i],
                            this.strain[i + 1], stress[i + 1],
                            strain);
                    }
                }
            }
            return 0.0;
        }
    } // class Material
}
