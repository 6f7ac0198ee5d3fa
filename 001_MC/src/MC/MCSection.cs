/*
 * Runs a moment–curvature analysis of a cross-section made of polygon shapes (a main shape, clip
 * shapes that are subtracted, and others) plus discrete bars that may carry prestrain. The
 * constructor derives area, centroid, moment of inertia and prestress resultants. It then cuts
 * every shape into the same horizontal strips, so strip i is the same band in every layer.
 * mcAnalyze steps the top strain. At each step, FindNeutral brackets and bisects the neutral-axis
 * height at which DetermineP (internal force minus applied axial load) reaches zero, and
 * CalculateMoment sums strip and bar moments about the centroid. FinalAnalyze wraps those points
 * with per-shape and per-bar strains and stresses. Every analysis reads state fixed once by the
 * constructor: layers, topCoord, CentroidY and prestressedLoads.
 */
namespace MC
{
    using System;
    using System.Collections.Generic;

    public class MCSection
    {
        /// <summary>
        /// Key is the summed bar force at zero section strain with prestrain included (sign
        /// flipped); Value is the moment of those forces about CentroidY. It is set last in the
        /// constructor because it needs the centroid.
        /// </summary>
        public KeyValuePair<double, double> prestressedLoads;
        /// <summary>
        /// Distinct, sorted Y coordinates of the vertices of every shape; strip boundaries are
        /// seeded from these heights.
        /// </summary>
        private List<double> vertexYs;
        /// <summary>
        /// Sorted, de-duplicated strip boundary heights; each consecutive pair bounds one strip.
        /// </summary>
        private List<double> fiberYs;
        /// <summary>
        /// One rectangle per strip, spanning leftEdge to rightEdge of the main shape; each shape is
        /// clipped against these to build its layer.
        /// </summary>
        private List<UPolygon> Scripts;
        /// <summary>
        /// Mid-height of each strip rectangle, in the same order as Scripts.
        /// </summary>
        private List<double> Ys;

        /// <summary>
        /// Builds all geometry once. _sections must contain a shape with isMain set, because
        /// mainSec is dereferenced for the edges. If several are flagged, the last one found sets
        /// mainSec, the starting area and the strain limits.
        /// </summary>
        public MCSection(List<Section> _sections, List<Bar> _bars)
        {
            this.sections = _sections;
            this.Bars = _bars;
            this.numBars = this.Bars.Count;
            this.numSections = this.sections.Count;
            // Material names come from non-clip shapes and from all bars; after de-duplication
            // their count becomes numMat.
            List<string> matNames = new List<string>();
            foreach (Section sec in this.sections)
            {
                if (sec.isClip)
                {
                    continue;
                }

                matNames.Add(sec.material.name);
            }

            foreach (Bar b in this.Bars)
            {
                matNames.Add(b.material.name);
            }

            matNames = Mathtool.RemDup(matNames);
            this.numMat = matNames.Count;
            // Area-weighted centroid: start from the main shape's area and first moments, then
            // subtract each clip's. Example: main area 100 with centroid y 50, and a clip of area
            // 20 with centroid y 80, give area 80 and CentroidY (5000 - 1600) / 80 = 42.5.
            double totalArea = 0;
            double cgForceX = 0;
            double cgForceY = 0;

            // 以主斷面為基準,再扣除裁切區域.
            foreach (Section sec in this.sections)
            {
                if (sec.isMain)
                {
                    this.mainSec = sec;
                    totalArea = sec.GetArea();
                    cgForceX = totalArea * sec.CentroidX;
                    cgForceY = totalArea * sec.CentroidY;
                    this.topCoord = sec.GetTop();
                    this.botCoord = sec.GetBottom();
                    this.mainMaxCompStrain = sec.GetUltiCompStrain();
                    this.mainMaxTenStrain = sec.GetUltiStrain();
                }
            }

            double clipArea = 0;
            foreach (Section sec in this.sections)
            {
                // Area is read for every shape, but only clips are subtracted; shapes that are
                // neither main nor clip leave area and centroid unchanged.
                clipArea = sec.GetArea();
                if (sec.isClip)
                {
                    totalArea -= clipArea;
                    cgForceX -= clipArea * sec.CentroidX;
                    cgForceY -= clipArea * sec.CentroidY;
                }
            }

            this.area = totalArea;
            // A zero net area (clips cancelling the main shape) would divide by zero, so the
            // centroid falls back to the origin.
            if (totalArea != 0)
            {
                this.CentroidY = cgForceY / totalArea;
                this.CentroidX = cgForceX / totalArea;
            }
            else
            {
                this.CentroidY = 0;
                this.CentroidX = 0;
            }

            // Strip rectangles span the main shape's left-to-right extent.
            this.leftEdge = this.mainSec.GetLeft();
            this.rightEdge = this.mainSec.GetRight();

            // 找出斷面各頂點的Y座標.
            this.vertexYs = new List<double>();
            // Vertices come from GetReal(), the same polygon that is later clipped into strips.
            foreach (Section sec in this.sections)
            {
                foreach (TPoint v in sec.GetReal().GetVertices())
                {
                    this.vertexYs.Add(v.y);
                }
            }

            // 網格化.
            this.vertexYs = Mathtool.RemDup(this.vertexYs);
            // Sorting puts the heights bottom to top, so each consecutive pair is a gap to
            // subdivide.
            Mathtool.Qsort(this.vertexYs);
            // decTopBot is one twentieth of the main shape's height; for example, top 100 and
            // bottom 0 give 5.
            var decTopBot = (this.topCoord - this.botCoord) / 20.0;
            var decG = this.vertexYs.Count;
            this.fiberYs = new List<double>();
            // Each gap between consecutive vertex heights is filled with fibre heights; gaps that
            // are not positive are skipped.
            for (int n = 0; n < decG - 1; n += 1)
            {
                var decIn = this.vertexYs[n + 1] - this.vertexYs[n];
                if (decIn > 0)
                {
                    // The gap is compared with decTopBot. Below 1000 times it, the fine branch
                    // runs; otherwise decTopBot itself becomes the step. Example with decTopBot 5:
                    // a gap of 40 gives ratio 8, so the fine branch runs.
                    if (Math.Abs(decIn / decTopBot) < 1000)
                    {
                        // decOut is a thousandth of the gap. Only gaps of 6,000,000 or more take
                        // the fixed pattern of 199 fibres at 4, 9, …, 994 thousandths of the gap.
                        var decOut = decIn / 1000.0;
                        if (decOut >= 6000)
                        {
                            for (int i = 4; i <= 996; i += 5)
                            {
                                this.fiberYs.Add(this.vertexYs[n] + (i * decOut));
                            }

                            // The upper vertex height is inserted just before the last fibre so
                            // that it also becomes a boundary; the final sort restores order.
                            this.fiberYs.Insert(this.fiberYs.Count - 1, this.vertexYs[n + 1]);
                        }
                        else
                        {
                            // Fixed 0.1 step from the lower vertex up to, but excluding, the upper
                            // one. For example, a gap from 0 to 40 yields about 400 fibres at 0,
                            // 0.1, 0.2, ….
                            var z = this.vertexYs[n];
                            while (z < this.vertexYs[n + 1])
                            {
                                this.fiberYs.Add(z);
                                z += 0.1;
                            }

                            // After the loop, z is the first step at or past the upper vertex and
                            // is pulled back by decTopBot. The upper vertex is appended when it
                            // lies at least 0.2 above that value, otherwise inserted before the
                            // last fibre. Either way it enters the list, and the later RemDup and
                            // Qsort fix the order.
                            z -= decTopBot;
                            if ((this.vertexYs[n + 1] - z) >= 0.2)
                            {
                                this.fiberYs.Add(this.vertexYs[n + 1]);
                            }
                            else
                            {
                                this.fiberYs.Insert(this.fiberYs.Count - 1, this.vertexYs[n + 1]);
                            }
                        }
                    }
                    else
                    {
                        // Coarse branch: steps of decTopBot, so such a gap gets roughly gap /
                        // decTopBot fibres.
                        var z = this.vertexYs[n];
                        while (z < this.vertexYs[n + 1])
                        {
                            this.fiberYs.Add(z);
                            z += decTopBot;
                        }

                        z -= decTopBot;
                        if ((this.vertexYs[n + 1] - z) >= 0.2)
                        {
                            this.fiberYs.Add(this.vertexYs[n + 1]);
                        }
                        else
                        {
                            this.fiberYs.Insert(this.fiberYs.Count - 1, this.vertexYs[n + 1]);
                        }
                    }
                }
            }

            // Each gap's upper vertex is the next gap's starting fibre, so exact duplicates are
            // removed before strips are formed.
            this.fiberYs = Mathtool.RemDup(this.fiberYs);
            Mathtool.Qsort(this.fiberYs);
            this.Scripts = new List<UPolygon>();
            // N boundaries give N - 1 strips.
            int NN = this.fiberYs.Count - 1;
            for (int x = 0; x < NN; x += 1)
            {
                // Corners are ordered bottom-right, bottom-left, top-left, top-right.
                var pt1 = new TPoint(this.rightEdge, this.fiberYs[x]);
                var pt2 = new TPoint(this.leftEdge, this.fiberYs[x]);
                var pt3 = new TPoint(this.leftEdge, this.fiberYs[x + 1]);
                var pt4 = new TPoint(this.rightEdge, this.fiberYs[x + 1]);
                var vv = new List<TPoint>();
                vv.Add(pt1);
                vv.Add(pt2);
                vv.Add(pt3);
                vv.Add(pt4);
                var ff = new UPolygon(vv);
                this.Scripts.Add(ff);
            }

            // 定義斷面解析時的材料.
            this.layers = new List<DiscreteData>();
            // Builds one layer per shape, clips included. Every layer clips the same Scripts list,
            // so strip index i is the same band in every layer; the clip subtraction below relies
            // on that alignment.
            foreach (Section sec in this.sections)
            {
                string name = sec.GetName();
                Material mtrl = sec.material;
                var subLayers = new List<Strip>();
                foreach (UPolygon pg in this.Scripts)
                {
                    Strip strip = new Strip(0, 0, 0);
                    strip = sec.GetReal().ClipTo(pg);
                    subLayers.Add(strip);
                }

                var dd = new DiscreteData(name, mtrl, subLayers);
                this.layers.Add(dd);
            }

            // 各條帶的中心高度.
            this.Ys = new List<double>();
            foreach (UPolygon pg in this.Scripts)
            {
                // Mid-height comes from the strip polygon's top and bottom.
                this.Ys.Add(0.5 * (pg.GetT() + pg.GetB()));
            }

            // 扣除被裁切區域所佔的條帶面積.
            foreach (DiscreteData pd in this.layers)
            {
                // For each layer, the layers named in its shape's clip ids have their strip areas
                // subtracted strip by strip, so the host layer keeps only the part outside its
                // clips.
                var plmn = new List<string>();
                plmn = this.GetSection(pd.GetName()).GetClipIds();
                int ss = pd.data.Count;
                for (int ti = 0; ti < ss; ti += 1)
                {
                    foreach (DiscreteData pd2 in this.layers)
                    {
                        if (plmn.Contains(pd2.GetName()))
                        {
                            var z = pd.data[ti];
                            // The same index ti is the same band in both layers. For example, a
                            // host strip of area 10 overlapping a clip strip of area 3 leaves 7.
                            z.dim = z.dim - pd2.data[ti].dim;
                        }
                    }
                }
            }

            this.barArea = 0;
            foreach (Bar b in this.Bars)
            {
                this.barArea += b.GetArea();
            }

            // With a zero net area, this double division gives infinity or NaN rather than
            // throwing.
            this.reinfRatio = this.barArea / this.area;

            // 慣性矩:主斷面扣除裁切區域.
            this.MomentOfInertia = 0;
            // Parallel-axis theorem about the composite CentroidY: each main shape adds its own
            // inertia plus its area times the squared centroid offset, and each clip subtracts the
            // same quantity. Other shapes add nothing.
            foreach (Section sec in this.sections)
            {
                if (sec.isMain)
                {
                    this.MomentOfInertia += sec.GetReal().MomentOfInertia + sec.GetReal().Area * Math.Pow(this.CentroidY - sec.GetReal().GetCgy(), 2);
                }

                if (sec.isClip)
                {
                    double clipMoi = sec.GetReal().MomentOfInertia + sec.GetReal().Area * Math.Pow(this.CentroidY - sec.GetReal().GetCgy(), 2);
                    this.MomentOfInertia = this.MomentOfInertia - clipMoi;
                }
            }

            // Elastic section moduli for the top and bottom fibres: inertia divided by the
            // distance from CentroidY to each extreme. A centroid exactly at the top or bottom
            // edge divides by zero.
            this.SectionTop = this.MomentOfInertia / (this.topCoord - this.CentroidY);
            this.SectionBottom = this.MomentOfInertia / (this.CentroidY - this.botCoord);
            // Computed last because PrestressLoads measures lever arms from CentroidY.
            this.prestressedLoads = this.PrestressLoads();
        }

        /// <summary>
        /// One DiscreteData per shape, in sections order, each holding its strips after clip areas
        /// were removed.
        /// </summary>
        public List<DiscreteData> layers { get; private set; }

        public List<Section> sections { get; private set; }

        public List<Bar> Bars { get; private set; }

        public int numBars { get; private set; }

        public int numSections { get; private set; }

        public double CentroidY { get; private set; }

        public double CentroidX { get; private set; }

        public double area { get; private set; }

        /// <summary>
        /// Top and bottom Y of the main shape; every strain profile in the analysis passes through
        /// topCoord.
        /// </summary>
        public double topCoord { get; private set; }

        public double botCoord { get; private set; }

        /// <summary>
        /// Strain limits of the main shape; mainMaxCompStrain is the last top strain that mcAnalyze
        /// steps to.
        /// </summary>
        public double mainMaxCompStrain { get; private set; }

        public double mainMaxTenStrain { get; private set; }

        public Section mainSec { get; private set; }

        public double leftEdge { get; private set; }

        public double rightEdge { get; private set; }

        public double barArea { get; private set; }

        public double MomentOfInertia { get; private set; }

        public double SectionTop { get; private set; }

        public double SectionBottom { get; private set; }

        public double reinfRatio { get; private set; }

        /// <summary>
        /// Count of distinct material names, stored as a double.
        /// </summary>
        public double numMat { get; private set; }

        // 各層條帶面積總和.
        public double ClipArea()
        {
            // Adds the strip areas of every layer, clip layers included, as they stand after the
            // constructor's clip subtraction.
            double decRe = 0.0;
            foreach (DiscreteData pd in this.layers)
            {
                foreach (Strip s in pd.data)
                {
                    decRe += s.dim;
                }
            }

            return decRe;
        }

        /// <summary>
        /// Runs mcAnalyze for the given axial load, then copies the section constants and adds one
        /// SectionOutput per curve point. Exceptions thrown by mcAnalyze reach the caller.
        /// </summary>
        public MCOutput FinalAnalyze(double axial)
        {
            var tvms = new List<Data>();
            tvms = this.mcAnalyze(axial);

            var mcOutput = new MCOutput();
            mcOutput.area = this.area;
            mcOutput.cgx = this.CentroidX;
            mcOutput.cgy = this.CentroidY;
            mcOutput.moi = this.MomentOfInertia;
            mcOutput.numMat = this.numMat;
            mcOutput.numShapes = this.numSections;
            mcOutput.numBars = this.numBars;
            mcOutput.barArea = this.barArea;
            // Recomputed from the copied values, so it matches the constructor's reinfRatio.
            mcOutput.reinfRatio = mcOutput.barArea / mcOutput.area;
            mcOutput.axial = axial;
            foreach (Data td in tvms)
            {
                var sectionOutput = new SectionOutput();
                sectionOutput.moment = td.moment;
                sectionOutput.curvature = td.curvature;
                sectionOutput.na = td.na;
                sectionOutput.topStrain = td.topStrain;
                sectionOutput.botStrain = td.botStrain;

                // ShapeOutput
                var sos = new List<ShapeOutput>();
                var bos = new List<BarOutput>();

                // 主斷面
                var so = new ShapeOutput();
                // The main shape uses the point's extreme strains directly, because topCoord and
                // botCoord come from that shape.
                so.shapeName = this.mainSec.GetName();
                so.materialName = this.mainSec.material.name;
                so.topStrain = sectionOutput.topStrain;
                so.topStress = this.mainSec.material.GetStress(so.topStrain);
                so.botStrain = sectionOutput.botStrain;
                so.botStress = this.mainSec.material.GetStress(so.botStrain);
                so.topCoord = this.mainSec.GetTop();
                so.botCoord = this.mainSec.GetBottom();
                sos.Add(so);
                foreach (Section sec in this.sections)
                {
                    if (sec.isMain)
                    {
                        continue;
                    }

                    // Other shapes take their strains from the same profile, which is zero at
                    // height topCoord - na (na is a depth below the top). Each shape's stress then
                    // comes from its own material.
                    var so2 = new ShapeOutput();
                    so2.shapeName = sec.GetName();
                    so2.materialName = sec.material.name;

                    // 以插值取得內部各剖面的應變,應力值
                    so2.topStrain = Mathtool.interpolate(so.topCoord, so.topStrain, so.topCoord - sectionOutput.na, 0, sec.GetTop());
                    so2.topStress = sec.material.GetStress(so2.topStrain);
                    // Bottom strain uses the main bottom point and the same zero-strain height.
                    // For the uniform first point, na is 1000 times the section height, which puts
                    // that zero point far below, so the strains stay close to the uniform value.
                    so2.botStrain = Mathtool.interpolate(so.botCoord, so.botStrain, so.topCoord - sectionOutput.na, 0, sec.GetBottom());
                    so2.botStress = sec.material.GetStress(so2.botStrain);
                    so2.topCoord = sec.GetTop();
                    so2.botCoord = sec.GetBottom();
                    sos.Add(so2);
                }

                foreach (Bar b in this.Bars)
                {
                    var bo = new BarOutput();
                    bo.barName = b.GetId();
                    bo.materialName = b.material.name;
                    bo.barArea = b.GetArea();
                    bo.prestrain = b.GetPrestrain();
                    bo.x = b.GetX();
                    bo.y = b.GetY();
                    // Bar strain follows the same profile at the bar's y, plus the bar's own
                    // prestrain.
                    bo.strain = Mathtool.interpolate(so.topCoord, so.topStrain, so.topCoord - sectionOutput.na, 0, bo.y) + bo.prestrain;
                    bo.stress = b.material.GetStress(bo.strain);
                    bos.Add(bo);
                }

                // 總和以上.
                sectionOutput.so = sos;
                sectionOutput.bo = bos;

                // 放入mcOutput
                mcOutput.secOutput.Add(sectionOutput);
            }

            return mcOutput;
        }

        /// <summary>
        /// Produces the curve points for one axial load: an optional uniform-strain point first,
        /// then one point per top strain at which FindNeutral succeeds, in increasing top strain.
        /// Throws when the stepping range is empty or exceeds 1000 steps.
        /// </summary>
        public List<Data> mcAnalyze(double axial)
        {
            var maxStrain = this.mainMaxCompStrain;
            var vs = new List<Data>();
            // Both searches use a residual tolerance of 0.001 and at most 100 halvings. When
            // InitialStrain fails, its Value is MaxAllowedCompStrain, and that value still seeds
            // the top-strain steps below; only the uniform point is skipped.
            var results = this.InitialStrain(axial, 0.001, 100);
            var initStrain = results.Value;
            if (results.Key == "0")
            {
                // 第一筆為均佈應變,曲率為0.
                var v = new Data();
                // The uniform point has zero curvature, and its depth is set to 1000 times the
                // section height.
                v.na = 1000 * (this.topCoord - this.botCoord);
                v.curvature = 0;
                v.moment = 0;
                v.topStrain = initStrain;
                v.botStrain = initStrain;
                var bll = new List<BarData>();
                foreach (Bar b in this.Bars)
                {
                    var bl = new BarData();
                    bl.barName = b.GetId();
                    bl.strain = initStrain + b.GetPrestrain();
                    bl.stress = b.GetStress(bl.strain);
                    bl.barArea = b.GetArea();
                    bl.prestrain = b.GetPrestrain();
                    bll.Add(bl);
                }

                v.bo = bll;
                vs.Add(v);
            }

            // Stepping starts one 0.0001 step above the uniform strain. mainMaxCompStrain must be
            // positive and above that start, or an exception is thrown.
            initStrain += 0.0001;
            if (maxStrain <= initStrain || maxStrain <= 0)
            {
                throw new Exception("二分遍歷法算得中性軸也沒用");
            }

            // Caps the steps at 1000. For example, maxStrain 0.003 and start 0.0005 give 25 steps;
            // a negative start is counted from 0.
            if ((maxStrain - Math.Max(0, initStrain)) / 0.0001 > 1000)
            {
                throw new Exception("此切面在全斷面接近壓力破壞時仍未求出中性軸深度，也算失敗");
            }

            // 頂端應變分點.
            var topStrains = new List<double>();
            // Rounding to four decimals aligns the steps to a 0.0001 grid; for example, 0.00053
            // becomes 0.0005, then 0.0006, 0.0007, ….
            initStrain = Math.Round(initStrain, 4);
            var st = initStrain;
            while (st <= maxStrain)
            {
                topStrains.Add(st);
                st += 0.0001;
            }

            // For a negative start more than ten steps below maxStrain (with maxStrain at most
            // 0.1), the negative part is replaced by ten equal steps toward zero, followed by
            // 0.0001 steps from 0.0001. Example: a start of -0.002 gives -0.002, -0.0018, …, about
            // -0.0002, then 0.0001, 0.0002, ….
            if (initStrain < 0)
            {
                if (maxStrain / 0.0001 <= 1000)
                {
                    if ((maxStrain - initStrain) / 0.0001 > 10)
                    {
                        topStrains.Clear();
                        var dxx = -initStrain / 10;
                        var d7 = initStrain;
                        while (d7 < 0)
                        {
                            topStrains.Add(d7);
                            d7 += dxx;
                        }

                        var dexX = 0.0001;
                        while (dexX <= maxStrain)
                        {
                            topStrains.Add(dexX);
                            dexX += 0.0001;
                        }
                    }
                }
            }

            // Repeated 0.0001 additions rarely land exactly on maxStrain, so the limit itself is
            // appended as the final step.
            if (topStrains[topStrains.Count - 1] != maxStrain)
            {
                topStrains.Add(maxStrain);
            }

            foreach (double topStrain in topStrains)
            {
                // Points where FindNeutral fails (no bracket, no convergence or a failed
                // component) are skipped instead of ending the curve.
                var outpm = this.FindNeutral(topStrain, axial, 0.001, 100);
                if (outpm.Key != "0")
                {
                    continue;
                }

                // FindNeutral returns the neutral axis as a Y coordinate. Data.na stores its depth
                // below topCoord, and curvature is the top strain divided by that depth.
                var na = outpm.Value;
                var v2 = new Data();
                v2.na = this.topCoord - na;
                v2.topStrain = topStrain;
                v2.botStrain = Mathtool.interpolate(this.topCoord, topStrain, na, 0, this.botCoord);
                v2.curvature = v2.topStrain / v2.na;
                v2.moment = this.CalculateMoment(na, topStrain);
                var bls = new List<BarData>();
                foreach (Bar b in this.Bars)
                {
                    var bl = new BarData();
                    bl.barName = b.GetId();
                    // Interpolation here runs from (axis height, 0) to (topCoord, topStrain), the
                    // same profile FinalAnalyze uses later.
                    bl.strain = Mathtool.interpolate(na, 0, this.topCoord, topStrain, b.GetY()) + b.GetPrestrain();
                    bl.stress = b.GetStress(bl.strain);
                    bl.prestrain = b.GetPrestrain();
                    bl.barArea = b.GetArea();
                    bls.Add(bl);
                }

                v2.bo = bls;
                vs.Add(v2);
            }

            // 去掉彎矩為負的前段資料,保留其最後一筆.
            int first = -1;
            // Drops the leading negative-moment points but keeps the one just before the first
            // non-negative moment. Example: moments -3, -1, 2, 5 give first = 2 and return -1, 2,
            // 5. If no moment is non-negative, every point is returned.
            int count = vs.Count;
            for (int i = 0; i < count; i += 1)
            {
                if (vs[i].moment >= 0)
                {
                    first = i;
                    break;
                }
            }

            if (first != -1)
            {
                var trimmed = new List<Data>();
                first = Math.Max(0, first - 1);
                for (int i = first; i < count; i += 1)
                {
                    trimmed.Add(vs[i]);
                }

                return trimmed;
            }

            return vs;
        }

        /// 以二分法求全斷面均佈應變下軸力平衡的應變值.
        public KeyValuePair<string, double> InitialStrain_Uniform(double axial, double tol, int max_iter)
        {
            // Scans from MaxAllowedCompStrain toward MaxAllowedTenStrain in up to 21 steps of one
            // twentieth of the span, looking for a step over which DetermineP_Uniform changes
            // sign. Limits of -0.01 and 0.01 give steps of 0.001. Bars are called with
            // includePrestrain false.
            var y = this.MaxAllowedCompStrain();
            var yy = this.MaxAllowedTenStrain();
            var yInit = (yy - y) / 20.0;
            int ag = 0;
            for (int ii = 0; ii <= 20; ii += 1)
            {
                yy = y + yInit;
                if ((this.DetermineP_Uniform(y, axial, false) * this.DetermineP_Uniform(yy, axial, false)) <= 0)
                {
                    ag = 1;
                    break;
                }

                y = yy;
            }

            KeyValuePair<string, double> re = new KeyValuePair<string, double>();
            // Key "0" means success with the strain as Value; any other key is a message with a
            // numeric code as Value.
            if (ag == 0)
            {
                re = new KeyValuePair<string, double>("Initial na not calculated", 3000);
                return re;
            }

            int iterCount = 0;
            double dumm;
            // Orients the bracket so that y holds the end with a non-positive residual and yy the
            // positive one; the bisection keeps that order.
            if ((this.DetermineP_Uniform(y, axial, false)) > 0)
            {
                dumm = yy;
                yy = y;
                y = dumm;
            }

            var yN = (y + yy) / 2.0;
            var pN = this.DetermineP_Uniform(yN, axial, false);
            // Halves the bracket until the residual is within tol; more than max_iter halvings
            // returns code 5000.
            while (Mathtool.abs(pN) > tol)
            {
                if (pN > 0)
                {
                    yy = yN;
                }
                else
                {
                    y = yN;
                }

                yN = (y + yy) / 2.0;
                pN = this.DetermineP_Uniform(yN, axial, false);
                iterCount += 1;
                if (iterCount > max_iter)
                {
                    re = new KeyValuePair<string, double>("二分遍歷法算得中性軸最後也沒用", 5000);
                    return re;
                }
            }

            re = new KeyValuePair<string, double>("0", yN);
            return re;
        }

        /// 取得初始均佈應變值。
        /// 預力偏心彎矩很小(≦0.2)時,將預力視為外加軸力,求全斷面均佈應變.
        public KeyValuePair<string, double> InitialStrain(double axial, double tol, int max_iter)
        {
            // A uniform strain is sought only when the prestress moment about the centroid is at
            // most 0.2 in magnitude, with the total prestress force added to the axial load. A
            // larger moment, or a failed search, returns MaxAllowedCompStrain under a non-"0" key.
            double naAxis;
            if (Mathtool.abs(this.prestressedLoads.Value) <= 0.2)
            {
                var outpm = this.InitialStrain_Uniform(axial + this.prestressedLoads.Key, tol, max_iter);
                if (outpm.Key == "0")
                {
                    return outpm;
                }
            }

            naAxis = this.MaxAllowedCompStrain();
            KeyValuePair<string, double> re = new KeyValuePair<string, double>("Initial strain not calculated", naAxis);
            return re;
        }

        /// 尋找中性軸範圍.
        public Bound NARange(double topStrain, double top)
        {
            // Gathers neutral-axis bounds from every shape and bar for this top strain; any
            // component reporting an invalid range makes the whole result invalid at once. The
            // upper bound is the largest hi and the lower bound the smallest lo. The last Bound
            // argument is true only when both exist and hi is below lo.
            var naHi = new List<double>();
            var naLo = new List<double>();
            foreach (Section sec in this.sections)
            {
                var output = sec.NARange(topStrain, top);
                if (!output.isValid)
                {
                    return new Bound(false, 0, false, 0, false);
                }

                if (output.isHi)
                {
                    naHi.Add(output.hi);
                }

                if (output.isLo)
                {
                    naLo.Add(output.lo);
                }
            }

            foreach (Bar b in this.Bars)
            {
                var output = b.NARange(topStrain, top);
                if (!output.isValid)
                {
                    return new Bound(false, 0, false, 0, false);
                }

                if (output.isHi)
                {
                    naHi.Add(output.hi);
                }

                if (output.isLo)
                {
                    naLo.Add(output.lo);
                }
            }

            Mathtool.Qsort(naHi);
            Mathtool.Qsort(naLo);
            var isLooHi = false;
            var looHi = 0.0;
            var isLooLow = false;
            var looLow = 0.0;
            if (naHi.Count != 0)
            {
                isLooHi = true;
                looHi = naHi[naHi.Count - 1];
            }

            if (naLo.Count != 0)
            {
                isLooLow = true;
                looLow = naLo[0];
            }

            if (isLooHi)
            {
                if (isLooLow && looHi < looLow)
                {
                    Bound li = new Bound(isLooHi, looHi, isLooLow, looLow, true);
                    return li;
                }
            }

            Bound li2 = new Bound(isLooHi, looHi, isLooLow, looLow, false);
            return li2;
        }

        /// <summary>
        /// Finds the neutral-axis height at which internal force equals P for a fixed top strain.
        /// It builds lists of candidate heights from assumed profiles, scans them for the first
        /// adjacent pair whose residuals change sign, bisects that pair, and rejects the result if
        /// any component fails. Returns key "0" with the height, or a message with code 500
        /// (invalid bounds), 326 (near-zero top strain), 49 (no bracket or no convergence) or 200
        /// (failure).
        /// </summary>
        public KeyValuePair<string, double> FindNeutral(double topStrain, double P, double tol, int max_iter)
        {
            double decUp = 0;
            double decLo = 0;
            var naLo = new List<double>();
            var naHi = new List<double>();
            var YY = new List<List<double>>();
            var bdbd = this.NARange(topStrain, this.topCoord);
            if (!bdbd.isValid)
            {
                var kpkpkp = new KeyValuePair<string, double>("鋼筋與鋼構的上下界不能重疊", 500);
                return kpkpkp;
            }

            // A top strain under 1e-6 in magnitude is rejected before any candidates are built.
            if (Mathtool.abs(topStrain) < 0.000001)
            {
                var kpkp = new KeyValuePair<string, double>("在鋼構或鋼筋頂端應變小於0.01時找不到中性軸深度，同時也從來沒有這樣的案例.", 326);
                return kpkp;
            }

            // Positive top strain: candidates start at the upper bound, or, when there is none, at
            // the zero-strain height of the profile whose bottom strain is -6 times the top
            // strain.
            if (topStrain > 0)
            {
                if (bdbd.isHi)
                {
                    decUp = bdbd.hi;
                }
                else
                {
                    decUp = Mathtool.interpolate(topStrain, this.topCoord, -6 * topStrain, this.botCoord, 0);
                }

                decLo = bdbd.lo;
                var lowest = this.topCoord;
                // A start below the section is moved to botCoord and remembered in lowest, so the
                // range below the section is searched separately.
                if (decUp < this.botCoord)
                {
                    lowest = decUp;
                    decUp = this.botCoord;
                }

                // Ten evenly spaced heights from just past the start up to decLo inclusive; the
                // start itself is not a candidate. decLo is bdbd.lo, which is 0 when no lower
                // bound exists.
                var uppoint = (decLo - decUp) / 10;
                for (int ko = 1; ko <= 10; ko += 1)
                {
                    naLo.Add(decUp + (ko * uppoint));
                }

                YY.Add(naLo);
                if (lowest != this.topCoord)
                {
                    // lopoint is the bottom strain when the axis sits at lowest. Eight steps scale
                    // it by 7/8, 6/8, … down to 0, and each step is turned back into a zero-strain
                    // height.
                    var lopoint = Mathtool.interpolate(this.topCoord, topStrain, lowest, 0, this.botCoord);
                    uppoint = lopoint / 8;
                    for (int koo = 1; koo <= 8; koo += 1)
                    {
                        decUp = Mathtool.interpolate(topStrain, this.topCoord, lopoint - (koo * uppoint), this.botCoord, 0);
                        naHi.Add(decUp);
                    }

                    YY.Add(naHi);
                }

                // Only when the prestress moment is below 0.2 (signed, so any negative moment
                // qualifies): eight more profiles, with bottom strains stepping from the value at
                // the upper bound toward five times the top strain, converted to heights.
                if (this.prestressedLoads.Value < 0.2)
                {
                    var hhuh = new List<double>();
                    var dec_na = Mathtool.interpolate(this.topCoord, topStrain, bdbd.hi, 0, this.botCoord);
                    var top = 5 * topStrain;
                    uppoint = (top - dec_na) / 10;
                    for (int ko = 1; ko <= 8; ko += 1)
                    {
                        // A bottom strain equal to the top strain is the uniform profile, which has no neutral axis.
                        if (dec_na + (ko * uppoint) == topStrain) continue;
                        decUp = Mathtool.interpolate(topStrain, this.topCoord, dec_na + (ko * uppoint), this.botCoord, 0);
                        hhuh.Add(decUp);
                    }

                    YY.Add(hhuh);
                }
            }
            else
            {
                var lop = Mathtool.interpolate(this.topCoord, topStrain, bdbd.hi, 0, this.botCoord);
                // Negative top strain: lop is the bottom strain for an axis at the upper bound.
                // The far end is 10 times the top strain, or 10 times lop when lop already lies at
                // or beyond it; seven bottom strains between the two become candidate heights.
                var loop = 10 * topStrain;
                if (lop <= loop)
                {
                    loop = lop * 10;
                }

                var outt = (loop - lop) / 7;
                for (int koo = 1; koo <= 7; koo += 1)
                {
                    decUp = Mathtool.interpolate(topStrain, this.topCoord, lop + (koo * outt), this.botCoord, 0);
                    naLo.Add(decUp);
                }

                YY.Add(naLo);
                if (this.prestressedLoads.Value < 0.2)
                {
                    // Four heights at quarter-height steps down from the top, the last being
                    // botCoord.
                    outt = (this.topCoord - this.botCoord) / 4;
                    var tops = new List<double>();
                    for (int ko = 1; ko <= 4; ko += 1)
                    {
                        tops.Add(this.topCoord - (outt * ko));
                    }

                    YY.Add(tops);
                    // Bottom strains of 9, 8, … 1 times the top strain are converted to heights,
                    // then botCoord is appended.
                    lop = 10 * topStrain;
                    outt = lop / 10;
                    var lows = new List<double>();
                    for (int ko = 1; ko < 10; ko += 1)
                    {
                        decUp = Mathtool.interpolate(topStrain, this.topCoord, lop - (ko * outt), this.botCoord, 0);
                        lows.Add(decUp);
                    }

                    lows.Add(this.botCoord);
                    YY.Add(lows);
                }
            }

            // 找出軸力變號的區間.
            int iR = 0;
            // Lists are tried in the order built and pairs within a list in order; the first sign
            // change wins, and decUp and decLo keep that pair for the bisection. A residual of
            // exactly zero at a candidate counts as a change.
            int ii = 0;
            while (ii < YY.Count)
            {
                int j = 0;
                while (j < YY[ii].Count - 1)
                {
                    decUp = YY[ii][j];
                    decLo = YY[ii][j + 1];
                    if (this.DetermineP(decUp, topStrain, P) * this.DetermineP(decLo, topStrain, P) <= 0)
                    {
                        iR += 1;
                        break;
                    }

                    j += 1;
                }

                if (iR != 0)
                {
                    break;
                }

                ii += 1;
            }

            if (iR == 0)
            {
                var kp = new KeyValuePair<string, double>("Initial na not calculated", 49);
                return kp;
            }

            // 二分逼近法
            int outStep = 0;
            double oo;
            // Orients the pair so decUp has a non-positive residual; the loop then replaces decLo
            // on positive residuals and decUp otherwise.
            if (this.DetermineP(decUp, topStrain, P) > 0)
            {
                oo = decLo;
                decLo = decUp;
                decUp = oo;
            }

            var decInN = (decUp + decLo) / 2;
            var re2inN = this.DetermineP(decInN, topStrain, P);
            while (Mathtool.abs(re2inN) > tol)
            {
                if (re2inN > 0)
                {
                    decLo = decInN;
                }
                else
                {
                    decUp = decInN;
                }

                decInN = (decUp + decLo) / 2;
                re2inN = this.DetermineP(decInN, topStrain, P);
                outStep += 1;
                if (outStep > max_iter)
                {
                    var kp = new KeyValuePair<string, double>("二分遍歷法算得中性軸最後也沒用", 49);
                    return kp;
                }
            }

            KeyValuePair<string, double> rek;
            // FailureCheck runs with the traditional flag set; a converged axis at which any
            // component fails is still reported as a failure.
            if (!this.FailureCheck(decInN, topStrain, true))
            {
                rek = new KeyValuePair<string, double>("0", decInN);
                return rek;
            }

            rek = new KeyValuePair<string, double>("Section failed", 200);
            return rek;
        }

        public bool FailureCheck(double naAxis, double topStrain, bool traditional)
        {
            // Returns true at the first shape or bar that reports failure for this axis and top
            // strain, checking shapes first; returns false only when none does.
            foreach (Section sec in this.sections)
            {
                if (sec.FailureCheck(naAxis, topStrain, this.topCoord, traditional))
                {
                    return true;
                }
            }

            foreach (Bar b in this.Bars)
            {
                if (b.FailureCheck(naAxis, topStrain, this.topCoord, traditional))
                {
                    return true;
                }
            }

            return false;
        }

        /// 求 bar 與 section 之間最大可容許拉應變.
        public double MaxAllowedTenStrain()
        {
            // Largest allowed tensile strain, never below 0.01. Bars contribute their break strain
            // minus prestrain, and shapes their ultimate strain.
            var ey = 0.01;
            foreach (Bar b in this.Bars)
            {
                if ((b.GetStBreakStrain() - b.GetPrestrain()) > ey)
                {
                    ey = b.GetStBreakStrain() - b.GetPrestrain();
                }
            }

            foreach (Section sec in this.sections)
            {
                if (sec.GetUltiStrain() > ey)
                {
                    ey = sec.GetUltiStrain();
                }
            }

            return ey;
        }

        /// 依section id 取得其類別
        public Section GetSection(string id)
        {
            // Linear search by name: the first match wins, and null is returned when nothing
            // matches.
            foreach (Section sec in this.sections)
            {
                if (sec.GetName() == id)
                {
                    return sec;
                }
            }

            return null;
        }

        /// 求 bar 與 section 之間最大可容許壓應變.
        public double MaxAllowedCompStrain()
        {
            // Smallest allowed strain, never above -0.01. Bars give their compressive break strain
            // minus prestrain, shapes their ultimate compressive strain, and the lowest value
            // wins.
            var ey = -0.01;
            foreach (Bar b in this.Bars)
            {
                if ((b.GetCompBreakStrain() - b.GetPrestrain()) < ey)
                {
                    ey = b.GetCompBreakStrain() - b.GetPrestrain();
                }
            }

            foreach (Section sec in this.sections)
            {
                if (sec.GetUltiCompStrain() < ey)
                {
                    ey = sec.GetUltiCompStrain();
                }
            }

            return ey;
        }

        /// 計算預力筋的總預力與其對型心的彎矩.
        public KeyValuePair<double, double> PrestressLoads()
        {
            // Each bar's force at zero section strain, prestrain included, is negated, added to
            // the total force and multiplied by its lever arm y - CentroidY. Example: a force of
            // 100 at y 50 with CentroidY 30 adds 2000 to the moment.
            double totalLoad = 0.0;
            double totalEccent = 0.0;
            double totalMoment = 0.0;
            foreach (Bar b in this.Bars)
            {
                totalLoad = -b.SectionForce_Uniform(0, true);
                totalEccent = totalEccent + totalLoad;
                totalMoment = totalMoment + totalLoad * ((b.GetY()) - this.CentroidY);
            }

            var decRe = new KeyValuePair<double, double>(totalEccent, totalMoment);
            return decRe;
        }

        /// 求dd中之單一材料斷面貢獻.
        public double SectionForce(DiscreteData dd, double naAxis, double topStrain)
        {
            // Clip layers contribute nothing, because their area was already removed from the
            // layers they cut.
            if (this.GetSection(dd.GetName()).isClip)
            {
                return 0;
            }

            double stress = 0.0;
            double strain = 0.0;
            foreach (Strip s in dd.data)
            {
                // Each strip's strain is interpolated at its y between (naAxis, 0) and (topCoord,
                // topStrain). Stress times strip area, summed over the strips, gives the layer's
                // axial force.
                strain = Mathtool.interpolate(naAxis, 0, this.topCoord, topStrain, s.GetY());
                stress = stress + (dd.material.GetStress(strain)) * s.dim;
            }

            return stress;
        }

        /// 全斷面均佈應變下dd中之單一材料斷面貢獻.
        public double SectionForce_Uniform(DiscreteData dd, double strain)
        {
            // Every strip gets the same strain, so the result is the material stress times the
            // layer's total strip area.
            if (this.GetSection(dd.GetName()).isClip)
            {
                return 0;
            }

            double stress = 0.0;
            foreach (Strip s in dd.data)
            {
                stress = stress + (dd.material.GetStress(strain)) * (s.dim);
            }

            return stress;
        }

        /// 求dd中之單一材料對型心的彎矩.
        public double SectionMoment(DiscreteData dd, double naAxis, double topStrain)
        {
            // Like SectionForce, but each strip's force is multiplied by its lever arm y -
            // CentroidY, giving the layer's moment about the centroid.
            if (this.GetSection(dd.GetName()).isClip)
            {
                return 0;
            }

            double stress = 0.0;
            double strain = 0.0;
            foreach (Strip s in dd.data)
            {
                strain = Mathtool.interpolate(naAxis, 0, this.topCoord, topStrain, s.GetY());
                stress = stress + (dd.material.GetStress(strain)) * (s.dim) * ((s.GetY()) - this.CentroidY);
            }

            return stress;
        }

        /// 求斷面內力與外加軸力之差.
        public double DetermineP(double naAxis, double topStrain, double axial)
        {
            // Residual used by the FindNeutral bisection: layer forces plus bar forces minus the
            // applied axial load. Zero means equilibrium, and the sign tells which side of the
            // root a trial lies on.
            double stress = 0.0;
            foreach (DiscreteData dd in this.layers)
            {
                stress = stress + this.SectionForce(dd, naAxis, topStrain);
            }

            foreach (Bar b in this.Bars)
            {
                stress = stress + b.DetermineP(naAxis, topStrain, this.topCoord);
            }

            return stress - axial;
        }

        /// 求全斷面均佈應變下斷面內力與外加軸力之差.
        public double DetermineP_Uniform(double strain, double axial, bool includePrestrain)
        {
            // Uniform-strain residual for InitialStrain_Uniform; includePrestrain is passed to
            // each bar unchanged.
            double sect_stress = 0.0;
            foreach (DiscreteData dd in this.layers)
            {
                sect_stress = sect_stress + this.SectionForce_Uniform(dd, strain);
            }

            var barStress = 0.0;
            foreach (Bar b in this.Bars)
            {
                barStress = barStress + b.SectionForce_Uniform(strain, includePrestrain);
            }

            return (sect_stress + barStress) - axial;
        }

        /// 求斷面對型心的總彎矩.
        public double CalculateMoment(double naAxis, double topStrain)
        {
            // Moments about CentroidY from every layer plus each bar's GetMomentPrestrain for the
            // same profile; this is the moment stored with each curve point.
            double tot_moment = 0.0;
            int nlayers = this.layers.Count;
            for (int i = 0; i < nlayers; i++)
            {
                tot_moment = tot_moment + this.SectionMoment(this.layers[i], naAxis, topStrain);
            }

            foreach (Bar b in this.Bars)
            {
                tot_moment = tot_moment + b.GetMomentPrestrain(naAxis, topStrain, this.topCoord, this.CentroidY);
            }

            return tot_moment;
        }
    }
}
