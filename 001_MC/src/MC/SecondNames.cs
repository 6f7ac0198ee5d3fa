/*
 * Gives the model classes Section, UPolygon, Bar, Material, DiscreteData, Strip, Data, BarData and
 * Mathtool a second set of member names. Each name reads, writes or calls a member the class
 * already has, so no state is added beyond three constants. Reads and writes through these names
 * act on the same fields as the original names, and calls return the originals' results unchanged.
 * Several names lead to one member, and some names differ in sense from their target, as noted at
 * each.
 */
using System;
using System.Collections.Generic;

namespace MC
{
    // MCSection.cs and Analyze.cs call the classes below under a second set of names. Each member
    // here is that name for the member that the class already has.

    public partial class Section
    {
        // "No value" marker of NARange; the zero-strain reference of the strain profile.
        public const Double EMPTY_DOUBLE = Double.MinValue;
        /// <summary>
        /// Both are zero, so the two names are interchangeable wherever they are compared or used.
        /// </summary>
        public const Double MAX_STRAIN = 0.0;
        public const Double MIN_STRAIN = 0.0;

        /// <summary>
        /// isClip simply reads isVoid, so a void section answers true.
        /// </summary>
        public Boolean isClip { get { return this.isVoid; } }
        public Material material { get { return this.SectionMaterial; } }
        public Double GetArea() { return this.area; }
        public Double GetTop() { return this.topCoord; }
        public Double GetBottom() { return this.botCoord; }
        public Double GetLeft() { return this.leftCoord; }
        public Double GetRight() { return this.rightCoord; }
        /// <summary>
        /// GetUltiCompStrain reads maxStrain and GetUltiStrain reads minStrain; callers must keep
        /// this pairing and not go by the names.
        /// </summary>
        public Double GetUltiCompStrain() { return this.maxStrain; }
        public Double GetUltiStrain() { return this.minStrain; }
        /// <summary>
        /// Hands back the Outline object itself, not a copy, so changing it changes the section.
        /// </summary>
        public UPolygon GetReal() { return this.Outline; }
        public String GetName() { return this.ID; }
        /// <summary>
        /// The list itself is returned, so adding or removing ids changes the section's own list.
        /// </summary>
        public List<String> GetClipIds() { return this.enclosedSecID; }
        /// <summary>
        /// All four arguments pass straight through, and ExceedStrainLimit's answer is returned
        /// unchanged.
        /// </summary>
        public Boolean FailureCheck(Double naAxis, Double topStrain, Double top, Boolean traditional)
        {
            return this.ExceedStrainLimit(naAxis, topStrain, top, traditional);
        }
    }

    public partial class UPolygon
    {
        public List<TPoint> GetVertices() { return this.vertex; }
        /// <summary>
        /// ClipTo and mClip are two names for the same Clip call.
        /// </summary>
        public Strip ClipTo(UPolygon clipper) { return this.Clip(clipper); }
        public Strip mClip(UPolygon clipper) { return this.Clip(clipper); }
        public UPolygon mTransform(TPoint basePoint, double theta) { return this.Rotate(basePoint, theta); }
        public double GetCgy() { return this.CentroidY; }
        public double GetT() { return this.topCoord; }
        public double GetB() { return this.botCoord; }
        /// <summary>
        /// The four AndRange names return only the extreme coordinate; no range is computed or
        /// returned.
        /// </summary>
        public double mGetTopmostAndRange() { return this.topCoord; }
        public double mGetBottommostAndRange() { return this.botCoord; }
        public double mGetLeftmostAndRange() { return this.leftCoord; }
        public double mGetRightmostAndRange() { return this.rightCoord; }
        /// <summary>
        /// mGetCGXAndRange and mGetCGYAndRange return the centroid coordinates; GetCgy reads the
        /// same CentroidY.
        /// </summary>
        public double mGetCGXAndRange() { return this.CentroidX; }
        public double mGetCGYAndRange() { return this.CentroidY; }
    }

    public partial class Bar
    {
        public Material material { get { return this.mat; } }
        public double GetArea() { return this.area; }
        public string GetId() { return this.ID; }
        public double GetPrestrain() { return this.prestrain; }
        public double GetX() { return this.xcoord; }
        public double GetY() { return this.ycoord; }
        /// <summary>
        /// GetStBreakStrain reads maxStrain and GetCompBreakStrain reads minStrain.
        /// </summary>
        public double GetStBreakStrain() { return this.maxStrain; }
        public double GetCompBreakStrain() { return this.minStrain; }
        public double SectionForce_Uniform(double strain, bool includePrestrain) { return this.UniformForce(strain, includePrestrain); }
        /// <summary>
        /// DetermineP is Force and GetMomentPrestrain is Moment, with the strain profile given by
        /// neutral-axis position, top strain and top coordinate.
        /// </summary>
        public double DetermineP(double naAxis, double topStrain, double top) { return this.Force(naAxis, topStrain, top); }
        public bool FailureCheck(double naAxis, double topStrain, double top, bool traditional) { return this.ExceedStrainLimit(naAxis, topStrain, top, traditional); }
        public double GetMomentPrestrain(double naAxis, double topStrain, double top, double momentLocation) { return this.Moment(naAxis, topStrain, top, momentLocation); }
    }

    public partial class Material
    {
        /// <summary>
        /// The strain-stress pairs, ascending in strain, as one material.
        /// </summary>
        public static Material ReturnMaterial(List<KeyValuePair<double, double>> ss, string name)
        {
            // The pairs go to the constructor as given; nothing here sorts or checks them.
            return new Material(ss, name);
        }

        public string name { get { return this.ID; } }
        public string matName { get { return this.ID; } }
        // Upper (last) and lower (first) strain of the curve.
        public double top { get { return this.maxTenStrain; } }
        public double bot { get { return this.maxCompStrain; } }
        /// <summary>
        /// maxStrain and top both read maxTenStrain, while minStrain and bot both read
        /// maxCompStrain.
        /// </summary>
        public double maxStrain { get { return this.maxTenStrain; } }
        public double minStrain { get { return this.maxCompStrain; } }
        /// <summary>
        /// GetStress and stressvsStrain are one call, StrainToStress.
        /// </summary>
        public double GetStress(double strain) { return this.StrainToStress(strain); }
        public double stressvsStrain(double strain) { return this.StrainToStress(strain); }

        /// <summary>
        /// Being private, this name is reachable only from Material's own code.
        /// </summary>
        private static double Interpolate(double x1, double y1, double x2, double y2, double x)
        {
            return Mathtool.Interpolate(x1, y1, x2, y2, x);
        }
    }

    public partial class DiscreteData
    {
        public string GetName() { return this.ID; }
        /// <summary>
        /// data returns the strips list itself, not a copy.
        /// </summary>
        public List<Strip> data { get { return this.strips; } }
        public Material material { get { return this.mat; } }
    }

    public partial class Strip
    {
        /// <summary>
        /// dim is the strip's area, both readable and writable; setting dim sets area.
        /// </summary>
        public double dim
        {
            get { return this.area; }
            set { this.area = value; }
        }
        public double GetY() { return this.cgy; }
    }

    public partial class Data
    {
        /// <summary>
        /// topStrain and botStrain write through to maxStrain and minStrain, so both names see
        /// every change.
        /// </summary>
        public double topStrain
        {
            get { return this.maxStrain; }
            set { this.maxStrain = value; }
        }
        public double botStrain
        {
            get { return this.minStrain; }
            set { this.minStrain = value; }
        }
        /// <summary>
        /// bo exposes barOutput itself, and setting it replaces the list.
        /// </summary>
        public List<BarData> bo
        {
            get { return this.barOutput; }
            set { this.barOutput = value; }
        }
    }

    public partial class BarData
    {
        /// <summary>
        /// barName and barArea write through to ID and area.
        /// </summary>
        public string barName
        {
            get { return this.ID; }
            set { this.ID = value; }
        }
        public double barArea
        {
            get { return this.area; }
            set { this.area = value; }
        }
    }

    public partial class Mathtool
    {
        /// <summary>
        /// This lowercase name forwards to the Interpolate of the same class.
        /// </summary>
        public static double interpolate(double x1, double y1, double x2, double y2, double x)
        {
            return Interpolate(x1, y1, x2, y2, x);
        }

        public static double abs(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Sorts the list in place, ascending.
        /// </summary>
        public static void Qsort(List<double> values)
        {
            // List.Sort with the default comparer; any NaN values sort before all other numbers.
            values.Sort();
        }
    }
}
