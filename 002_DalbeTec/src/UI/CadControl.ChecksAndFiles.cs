/*
 * Shape queries, pre-analysis checks and project file save and open for CadControl. Shapes live in
 * one list per kind. GetAllShapes merges them into one view, which the checks, the selection
 * helpers and GetOutSideShape all work on, marking offending shapes through IsSelected and
 * requesting a redraw with Invalidate. CheckBeforeAnalys chains four checks, and each one shows
 * its own error box on failure. Save writes the shapes and settings as two text tables, plus an
 * optional material archive, into a random temp folder, zips it and moves the zip over the target
 * path. Open resets the control with New, then reverses those steps, and ClearData removes the
 * temp items and the material items under CadFolderPath after each save or open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;


using DalbeTec.Data;
using DalbeTec.Shape;
using DalbeTec.Shapes;

namespace DalbeTec.UI {
    public partial class CadControl : UserControl {
        /// <summary>
        /// Switching tools discards any partly drawn shape held in ShapeTmp and picks the cursor:
        /// cross for DrawTool, hand for FreedomTool, default otherwise. It also forgets the last
        /// snap point.
        /// </summary>
        public CurrentTool CurrentTool {
            get { return this._CurrentTool; }
            set {
                this._CurrentTool = value;
                this.ShapeTmp.Clear();

                if (this._CurrentTool == CurrentTool.DrawTool) {
                    this.Cursor = Cursors.Cross;
                } else if (this._CurrentTool == CurrentTool.FreedomTool) {
                    this.Cursor = Cursors.Hand;
                } else {
                    this.Cursor = Cursors.Default;
                }

                this.SnapPoint = PointF.Empty;
            }
        }

        /// <summary>
        /// Changing the kind of shape to draw also discards the partly drawn shape held in
        /// ShapeTmp.
        /// </summary>
        public ShapeType DrawType {
            get { return this._DrawType; }
            set {
                this._DrawType = value;
                this.ShapeTmp.Clear();
            }
        }

        public ProjectInfo ProjectInfo {
            get { return this._ProjectInfo; }
            set {
                this._ProjectInfo = value;
            }
        }

        /// <summary>
        /// Builds a new list on each call from the per-kind lists in a fixed order: irregular
        /// polygons, points, single bars, rectangular pattern bars, rectangles, ellipses, circles,
        /// circular pattern bars, regular polygons. The entries are the shapes themselves, so
        /// setting IsSelected or IsMain on an entry changes the drawn shape. GetOutSideShape keeps
        /// the earlier of two equal extents, so this order decides ties there.
        /// </summary>
        public List<CadShape> GetAllShapes() {
            List<CadShape> shapeList = new List<CadShape>();

            foreach (CadIrregularPolygon item in this._CadIrregularPolygonList) {
                shapeList.Add(item);
            }

            foreach (CadPoint item in _CadPointList) {
                shapeList.Add(item);
            }
            foreach (CadSingleBar item in this._CadSingleBarList) {
                shapeList.Add(item);
            }

            foreach (CadRectangularPatternBar item in this._CadRectangularPatternBarList) {
                shapeList.Add(item);
            }

            foreach (CadRectangle item in this._CadRectangleList) {
                shapeList.Add(item);
            }

            foreach (CadEllipse item in this._CadEllipseList) {
                shapeList.Add(item);
            }

            foreach (CadCircle item in this._CadCircleList) {
                shapeList.Add(item);
            }

            foreach (CadCircularPatternBar item in this._CadCircularPatternBarList) {
                shapeList.Add(item);
            }
            foreach (CadRegularPolygon item in this._CadRegularPolygonList) {
                shapeList.Add(item);
            }

            return shapeList;
        }

        public List<CadShape> GetAllPureShapes() {
            List<CadShape> shapeList = GetAllShapes();
            // Walking backwards keeps the indices of unvisited entries valid after a removal. Only
            // entries whose Type is Bar are dropped; any other type stays, including
            // RectangularPatternBarGroup and CircularPatternBarGroup.
            for (int i = shapeList.Count - 1; i >= 0; i--) {
                if (shapeList[i].Type == ShapeType.Bar) {
                    shapeList.Remove(shapeList[i]);
                }
            }
            return shapeList;
        }

        public List<CadShape> GetAllBars() {
            List<CadShape> shapeList = GetAllShapes();
            // Same backward walk, but it keeps only entries whose Type is exactly Bar, so the
            // pattern group types are excluded here.
            for (int i = shapeList.Count - 1; i >= 0; i--) {
                if (shapeList[i].Type != ShapeType.Bar) {
                    shapeList.Remove(shapeList[i]);
                }
            }
            return shapeList;
        }

        /// <summary>
        /// Entries appear in GetAllShapes order.
        /// </summary>
        public List<CadShape> GetSelectedShapes() {
            // A new list, so callers may remove entries from it.
            return GetAllShapes().Where(p => p.IsSelected).ToList();
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failing check, so at most one error box appears
        /// and later checks don't run. Each check rewrites IsSelected, so after a failure the
        /// selection marks that check's offenders. After full success, CheckBars has cleared every
        /// selection, including the outer shape that CheckOutsSideShape selected.
        /// </summary>
        public bool CheckBeforeAnalys() {
            return CheckSelfIntersectes() && CheckShapesIntersects() && CheckOutsSideShape() && CheckBars();
        }

        /// <summary>
        /// Only irregular polygons are tested. Each is deselected and then reselected if
        /// IsSelfIntersects reports a crossing, so every offending polygon is marked, not just the
        /// first. The redraw is requested before the modal error box opens.
        /// </summary>
        public bool CheckSelfIntersectes() {
            bool flag = false;
            List<CadShape> allShapes = new List<CadShape>();
            foreach (CadIrregularPolygon item in _CadIrregularPolygonList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }

            foreach (CadIrregularPolygon item in this._CadIrregularPolygonList) {
                item.IsSelected = false;
                if (item.IsSelfIntersects()) {
                    item.IsSelected = true;
                    flag = true;
                }

            }
            this.Invalidate();
            if (flag) {
                MessageBox.Show("Selected shape(s) are self-intersecting!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deselects and collects every kind except points, then tests each unordered pair once.
        /// With n shapes that is n(n-1)/2 calls; for example, 4 shapes give 6. The loop keeps going
        /// after a hit, so ShapeIntersects can select both members of every crossing pair. Shapes
        /// nested inside one another are not counted as intersecting.
        /// </summary>
        public bool CheckShapesIntersects() {
            List<CadShape> allShapes = new List<CadShape>();
            foreach (CadIrregularPolygon item in _CadIrregularPolygonList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }
            foreach (CadSingleBar item in _CadSingleBarList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }

            foreach (CadRectangularPatternBar item in this._CadRectangularPatternBarList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }

            foreach (CadRectangle item in this._CadRectangleList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }

            foreach (CadEllipse item in this._CadEllipseList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }

            foreach (CadCircle item in this._CadCircleList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }

            foreach (CadCircularPatternBar item in this._CadCircularPatternBarList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }
            foreach (CadRegularPolygon item in this._CadRegularPolygonList) {
                item.IsSelected = false;
                allShapes.Add(item);
            }

            bool flag = false;
            for (int i = 0; i < allShapes.Count - 1; i++) {
                for (int j = i + 1; j < allShapes.Count; j++) {
                    if (ShapeIntersects(allShapes[i], allShapes[j])) {
                        flag = true;
                    }
                }
            }
            this.Invalidate();
            if (flag) {
                MessageBox.Show("Selected shapes intersect!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;

        }

        /// <summary>
        /// GetOutSideShape also resets IsMain on every shape and marks the winner. When no shape
        /// qualifies, this returns false without any message.
        /// </summary>
        public bool CheckOutsSideShape() {
            CadShape outsideShape = GetOutSideShape();
            List<CadShape> allShapes = GetAllShapes();
            if (outsideShape == null) {
                return false;
            }
            List<PointF> outsideShapePts = outsideShape.ToPoints();
            // Appending the first point closes the outline for both the vertex-and-edge test in
            // IsShapesContains and the ray cast in IsPointWithin.
            outsideShapePts.Add(outsideShapePts[0]);
            bool flag = false;
            foreach (CadShape item in allShapes) {
                // The outer shape itself and point shapes are never checked.
                if (item == outsideShape || item.Type == ShapeType.Point) {
                    continue;
                }
                List<PointF> itemShapePts = item.ToPoints();
                // A single bar is judged only by its Location, not by its outline points.
                if (item is CadSingleBar) {
                    itemShapePts.Clear();
                    itemShapePts.Add((item as CadSingleBar).Location);
                }
                // When every point of the item lies within 1.0 of an outer vertex or on an outer
                // edge, the item counts as inside without ray casting. Otherwise each of its
                // points goes through IsPointWithin, and any miss selects the item.
                bool isShapesContains = IsShapesContains(outsideShapePts, itemShapePts);
                //判断是否完全包含
                if (!isShapesContains) {
                    foreach (PointF itemShapePt in itemShapePts) {
                        if (!IsPointWithin(itemShapePt, outsideShapePts)) {
                            item.IsSelected = true;
                            flag = true;
                        }
                    }
                }
            }
            // Selections made here are not cleared before the error box, so the offenders stay
            // marked. On success the outer shape is selected to show which shape was taken as the
            // boundary, and only then is its material checked.
            if (flag) {
                this.Invalidate();
                MessageBox.Show("Selected shape(s) are not inside the outmost shape!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } else {
                outsideShape.IsSelected = true;
                this.Invalidate();
                if (outsideShape.MaterialName == "Void") {
                    MessageBox.Show("Material of outmost shape can't be Void!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Clears every selection first, then tests only single bars, each by its Location with the
        /// ray cast. Pattern bar groups were already judged against the outer shape by
        /// CheckOutsSideShape.
        /// </summary>
        public bool CheckBars() {
            List<CadShape> allShapes = GetAllShapes();
            foreach (CadShape item in allShapes) {
                item.IsSelected = false;
            }

            CadShape outsideShape  = GetOutSideShape();
            List<CadShape> noBarshapes = new List<CadShape>();
            List<PointF> outsideShapePts = new List<PointF>(); ;
            // When the outer shape yields no points, the polygon stays empty, IsPointWithin
            // returns false for every bar, and all bars are reported.
            List<PointF> outsideShapePtsT = outsideShape.ToPoints();
            if (outsideShapePtsT.Count > 0) {
                outsideShapePts.AddRange(outsideShapePtsT.ToArray());
                outsideShapePts.Add(outsideShapePts[0]);
            }

            foreach (CadSingleBar citem in this._CadSingleBarList) {
                if (!IsPointWithin(citem.Location, outsideShapePts)) {
                    citem.IsSelected = true;
                    noBarshapes.Add(citem);
                }
            }

            this.Invalidate();
            if (noBarshapes.Count > 0) {
                MessageBox.Show("Selected bar(s) are not inside the outmost shape!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ray casting in screen coordinates. The polygon may be given open or closed (first point
        /// repeated at the end); the edge from the last point back to the first is always tested.
        /// </summary>
        internal bool IsPointWithin(PointF pt, List<PointF> polygon) {
            // Each edge whose endpoints lie on opposite sides of the horizontal line through pt
            // toggles the result when the crossing is to the right of pt. An odd number of toggles
            // means inside.
            bool inside = false;
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++) {
                PointF a = polygon[i];
                PointF b = polygon[j];
                // Example: square (0,0),(10,0),(10,10),(0,10) and pt (5,5). Only the edges at x=10
                // and x=0 straddle y=5, and only x=10 is right of 5, so one toggle gives inside.
                // The straddle test runs first, so the division never sees equal Y values, and a
                // repeated closing point forms a zero-length edge that never toggles.
                if ((a.Y > pt.Y) != (b.Y > pt.Y)
                    && pt.X < (b.X - a.X) * (pt.Y - a.Y) / (b.Y - a.Y) + a.X) {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Containment in either direction is reported as no intersection. It is judged on the open
        /// point lists, by vertices lying near or on the other outline.
        /// </summary>
        private bool ShapeIntersects(CadShape shape1, CadShape shape2) {

            List<PointF> ptsShape1 = shape1.ToPoints();
            List<PointF> ptsShape2 = shape2.ToPoints();

            if (IsShapesContains(ptsShape1, ptsShape2)) {
                return false;
            }

            if (IsShapesContains(ptsShape2, ptsShape1)) {
                return false;
            }
            // Only consecutive point pairs form edges here. The first point is appended to each
            // list so the segment from the last point back to the first is also tested.
            if (ptsShape1.Count > 0) {
                ptsShape1.Add(ptsShape1[0]);
            }
            if (ptsShape2.Count > 0) {
                ptsShape2.Add(ptsShape2[0]);
            }
            // Every edge pair is tested until the first crossing, which selects both shapes and
            // returns at once. A shape with a single point gets one zero-length edge after the
            // append.
            for (int i = 0; i < ptsShape1.Count - 1; i++) {
                for (int j = 0; j < ptsShape2.Count - 1; j++) {
                    bool isInters = CadShape.LineSegmentsIntersects(ptsShape1[i], ptsShape1[i + 1], ptsShape2[j], ptsShape2[j + 1]);
                    if (isInters) {
                        shape1.IsSelected = true;
                        shape2.IsSelected = true;
                        return true;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Compares |v1|·|v2| with the dot product of v1 = pt − pt1 and v2 = pt2 − pt. They agree
        /// only when both vectors point the same way, which means pt lies between pt1 and pt2, or
        /// when pt sits on an endpoint. Example with pt1 (0,0) and pt2 (10,0): pt (4,0) gives 4·6 −
        /// 24 = 0, so it is on the segment; pt (4,1) gives about 25.08 − 23 = 2.08, so it is off. A
        /// point beyond an end gives a negative dot product and a difference of 2·|v1|·|v2|.
        /// </summary>
        private bool IsPointOnLine(PointF pt, PointF pt1, PointF pt2) {

            PointF pt10 = new PointF(pt.X - pt1.X, pt.Y - pt1.Y);
            PointF pt12 = new PointF(pt2.X - pt.X, pt2.Y - pt.Y);

            double direction = Math.Abs(Math.Sqrt(pt10.X * pt10.X + pt10.Y * pt10.Y) * Math.Sqrt(pt12.X * pt12.X + pt12.Y * pt12.Y) - (pt10.X * pt12.X + pt10.Y * pt12.Y));
            if (direction < 0.1) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when every point of shapeSmall lies within 1.0 of a vertex of shapeBig
        /// or on one of its edges, closed by the copied first point. Points strictly in the
        /// interior don't count, so CheckOutsSideShape falls back to ray casting. An empty shapeBig
        /// makes shapeBig[0] throw and the catch returns false; an empty shapeSmall returns true.
        /// </summary>
        private bool IsShapesContains(List<PointF> shapeBig, List<PointF> shapeSmall) {
            try {
                List<PointF> shapeBigCopy = new List<PointF>();
                if (shapeBig.Count > 0) {
                    shapeBigCopy.AddRange(shapeBig.ToArray());
                }
                shapeBigCopy.Add(shapeBig[0]);
                foreach (PointF ptSmall in shapeSmall) {
                    bool flag = false;
                    foreach (PointF ptBig in shapeBig) {
                        double dis = Math.Sqrt(Math.Pow(ptSmall.X - ptBig.X, 2) + Math.Pow(ptSmall.Y - ptBig.Y, 2));
                        // A distance below 1.0, in the same units as the points, counts as
                        // touching the vertex.
                        if (dis < 1.0) {
                            flag = true;
                            break;
                        }
                    }
                    for (int i = 0; i < shapeBigCopy.Count - 1; i++) {
                        bool isOnLine = IsPointOnLine(ptSmall, shapeBigCopy[i], shapeBigCopy[i + 1]);
                        if (isOnLine) {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag) {
                        return false;
                    }
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Picks the shape whose extent is strictly wider and strictly taller than the best so far,
        /// starting from an empty rectangle, so zero-width or zero-height extents never win.
        /// Example: extents 10×10, 20×5 and 15×15 in that order give 10×10 first; 20×5 is rejected
        /// for its height; then 15×15 wins. A wider but shorter shape never replaces the current
        /// one, even with a larger area. Returns null when nothing qualifies.
        /// </summary>
        public CadShape GetOutSideShape() {
            List<CadShape> allShapes = GetAllShapes();
            foreach (CadShape shape in allShapes) {
                shape.IsMain = false;
            }
            RectangleF maxRect = RectangleF.Empty;
            RectangleF rectTep;
            CadShape outSide = null;
            foreach (CadShape shape in allShapes) {
                rectTep = shape.GetExtent();
                if (rectTep.Width > maxRect.Width && rectTep.Height > maxRect.Height) {
                    maxRect = rectTep;
                    outSide = shape;
                }
            }
            if (outSide != null) {
                outSide.IsMain = true;
            }
            return outSide;
        }

        /// <summary>
        /// Resets the control to an empty project: blank project info, Clear(true), full view,
        /// FreedomTool (which also empties ShapeTmp), shapes-and-grid snapping, default grid,
        /// Kip_Inch units and a visible grid. Handlers added through Newed run last. Any exception
        /// is swallowed, so a failure leaves the reset incomplete without a message.
        /// </summary>
        public void New() {                    
            try {
                this.ProjectInfo = new ProjectInfo("", "", "");
                Clear(true);
                FullView();
                CurrentTool = CurrentTool.FreedomTool;
                this.SnapObject = ESnapObject.ShapesAndGrid;
                this.InitRedoRedo();
                GridSettings gridSettings = new GridSettings();
                this.PrestrainUnitSystem = UnitSystemWidthNexuiz.Kip_Inch;
                this.GridSettings = gridSettings;
                this.IsShowGrid = true;

                if (r != null) {
                    r();
                }
            }
            catch {
            }
            
        }

        /// <summary>
        /// Any existing file at filePath is replaced. The archive holds the shapes and config
        /// tables as text files named from ShapesTableName and ConfigTableName, plus mats.mat when
        /// a Materials folder exists under CadFolderPath.
        /// </summary>
        public void Save(string filePath) {
            string folderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            bool isFullView = false;
            try {
                // Shapes are serialized at full view, and the view is restored after the file is
                // written or when saving fails.
                Go2FullView();
                isFullView = true;
                FileInfo fileInfo = new FileInfo(filePath);
                string fullNamePath = fileInfo.FullName;
                // The scratch folder and its zip get a new random name in the temp folder, so no
                // folder next to the file is touched.
                string zipPath = folderPath + ".zip";
                // Each config value is stored as its ToString text. ReadConfig(ConfigFile) parses
                // the values back with Convert, so both directions use the current culture.
                List<ShapeSerialization> serialization = Serialization();
                DataTable dtable = DataBridge.ToDataTable(serialization);
                ConfigFile config = new ConfigFile(
                    this.PrestrainUnitSystem.ToString(),
                    this.GridSettings.SpacingX.ToString(),
                    this.GridSettings.SpacingY.ToString(),
                    this.GridSettings.NumX.ToString(),
                    this.GridSettings.NumY.ToString(),
                    this.ProjectInfo.Project,
                    this.ProjectInfo.Company,
                    this.ProjectInfo.Engineer,
                    SnapObject.ToString(),
                    IsShowGrid.ToString());

                DataTable dtblConfig = config.ToDataTable();
                //Save
                string saveFolderPath = folderPath;

                // The random name makes an existing folder unlikely; removing one anyway ensures
                // the archive holds only this save's files.
                if (Directory.Exists(saveFolderPath)) {
                    Directory.Delete(saveFolderPath, true);
                }
                Directory.CreateDirectory(saveFolderPath);

                // The paths are joined with a backslash separator.
                string tableShapesPath = saveFolderPath + "\\" + ShapesTableName + ".txt";
                DataTable2Txt.Save(dtable, tableShapesPath);
                //Save2
                string tableConfigPath = saveFolderPath + "\\" + ConfigTableName + ".txt";
                DataTable2Txt.Save(dtblConfig, tableConfigPath);
                //Save3
                SaveMatetialFile(saveFolderPath);
                //Compression

                FileCompression.Compression(saveFolderPath, zipPath);

                //Change file type
                if (File.Exists(fullNamePath)) {
                    // File.Move throws when the destination exists, so the old file is deleted
                    // first.
                    File.Delete(fullNamePath);
                }
                File.Move(zipPath, fullNamePath);
                // The view is restored and isFullView cleared before cleanup, so the catch block
                // won't restore the view a second time.
                GoBackFromFullView();
                isFullView = false;
                // The scratch folder, the zip and the material scratch files are removed both on
                // success and on failure. A failure is passed on to the caller.
                ClearData(folderPath);
            }
            catch {
                // Restores the view only if Go2FullView had completed.
                if (isFullView) {
                    GoBackFromFullView();
                }
                ClearData(folderPath);
                // A bare throw passes the original exception on with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Errors after the reset are swallowed without a message: the temp items are removed and
        /// IsDateLoaded is not set.
        /// </summary>
        public void Open(string filePath) {
            string folderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try {
                // The current drawing is reset before the file is checked, so a missing or
                // unreadable file still leaves an empty project. Newed handlers fire here as well.
                New();

                FileInfo fileInfo = new FileInfo(filePath);
                if (!fileInfo.Exists) {
                    MessageBox.Show("File doesn't exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string fullNamePath = fileInfo.FullName;
                string zipPath = folderPath + ".zip";
                if (File.Exists(zipPath)) {
                    File.Delete(zipPath);
                }

                // The file is copied under the temp .zip name and unpacked from there, so the
                // original file stays untouched.
                File.Copy(fullNamePath, zipPath);
                string saveFolderPath = folderPath;
                if (Directory.Exists(saveFolderPath)) {
                    Directory.Delete(saveFolderPath, true);
                }
                Directory.CreateDirectory(saveFolderPath);
                FileCompression.UnCompression(zipPath, saveFolderPath);

                string tableShapesPath = saveFolderPath + "\\" + ShapesTableName + ".txt";
                // Both tables are read into memory before the temp folder is deleted; shapes are
                // rebuilt from them only afterwards.
                DataTable dtable = DataTable2Txt.Open(tableShapesPath);
                string tableConfigPath = saveFolderPath + "\\" + ConfigTableName + ".txt";
                DataTable dtblConfig = DataTable2Txt.Open(tableConfigPath);

                // Materials are unpacked into CadFolderPath\Materials. Opened handlers run next,
                // before the ClearData call below removes that folder through ClearDataT.
                OpenMatetialFile(saveFolderPath);
                if (q != null) {
                    q();
                }
                ClearData(folderPath);

                // Config is applied before the shapes are rebuilt. DeSerialization uses the
                // control's Extent after New() has called FullView().
                ConfigFile config = new ConfigFile(dtblConfig);
                ReadConfig(config);

                List<ShapeSerialization> shapeSerializeList = DataBridge.ToDataContent(dtable);
                DeSerialization(shapeSerializeList);
                this.Invalidate();

                // Reached only when every step above succeeded.
                this.IsDateLoaded = true;
            } catch {
                ClearData(folderPath);
            }
        }

        /// <summary>
        /// Raised by Open after material files are unpacked and before the config and shapes are
        /// loaded.
        /// </summary>
        public event OpenEvent Opened {
            add { q += value; }
            remove { q -= value; }
        }

        /// <summary>
        /// Raised at the end of New. Open also calls New, so opening a file raises Newed before
        /// Opened.
        /// </summary>
        public event OpenEvent Newed {
            add { r += value; }
            remove { r -= value; }
        }

        /// <summary>
        /// Deletes the temp zip and folder derived from folderPath, then the material items under
        /// CadFolderPath. Unlike ClearDataT, errors here are not caught.
        /// </summary>
        private void ClearData(string folderPath) {
            string zipPath = folderPath + ".zip";
            if (File.Exists(zipPath)) {
                File.Delete(zipPath);
            }
            string saveFolderPath = folderPath;
            if (Directory.Exists(saveFolderPath)) {
                Directory.Delete(saveFolderPath, true);
            }
            ClearDataT();
        }

        /// <summary>
        /// Base folder for the material items: the Materials folder, tep.zip and mats.mat. A
        /// Materials folder present here is what Save packs into the archive.
        /// </summary>
        public string CadFolderPath { get; set; }

        /// <summary>
        /// Removes the Materials folder, tep.zip and mats.mat under CadFolderPath, ignoring any
        /// error. ClearData calls it after every save or open, so unpacked materials don't outlast
        /// the operation.
        /// </summary>
        public void ClearDataT() {
            try {
                string tsaveFolderPath = CadFolderPath + "\\Materials";
                string tzipPath = CadFolderPath + "\\tep.zip";
                string tfilePath = CadFolderPath + "\\mats.mat";
                if (Directory.Exists(tsaveFolderPath)) {
                    Directory.Delete(tsaveFolderPath, true);
                }
                if (File.Exists(tzipPath)) {
                    File.Delete(tzipPath);
                }
                if (File.Exists(tfilePath)) {
                    File.Delete(tfilePath);
                }
            }
            catch {
            }
        }

       
        /// <summary>
        /// When CadFolderPath\Materials exists, it is zipped to tep.zip, renamed to mats.mat and
        /// moved into the save folder, where the outer compression picks it up. The Materials
        /// folder is then deleted, so material data has to be placed there again before each Save.
        /// Errors delete the material items and are not passed on, so Save can finish without
        /// mats.mat.
        /// </summary>
        private void SaveMatetialFile(string saveFolderPath) {
            string tsaveFolderPath = CadFolderPath + "\\Materials";
            string tzipPath = CadFolderPath + "\\tep.zip";
            string tfilePath = CadFolderPath + "\\mats.mat";
            string sfilePath = saveFolderPath + "\\mats.mat";
            try {
                if (Directory.Exists(tsaveFolderPath)) {
                    if (File.Exists(tzipPath)) {
                        File.Delete(tzipPath);
                    }
                    FileCompression.Compression(tsaveFolderPath, tzipPath);
                    // Each move goes to a name that is deleted first, because File.Move throws
                    // when the destination exists.
                    if (File.Exists(tfilePath)) {
                        File.Delete(tfilePath);
                    }
                    File.Move(tzipPath, tfilePath);
                    if (File.Exists(sfilePath)) {
                        File.Delete(sfilePath);
                    }
                    File.Move(tfilePath, sfilePath);
                }
                if (Directory.Exists(tsaveFolderPath)) {
                    Directory.Delete(tsaveFolderPath, true);
                }
            }
            catch {
                if (Directory.Exists(tsaveFolderPath)) {
                    Directory.Delete(tsaveFolderPath, true);
                }
                if (File.Exists(tzipPath)) {
                    File.Delete(tzipPath);
                }
                if (File.Exists(tfilePath)) {
                    File.Delete(tfilePath);
                }
            }
        }

        /// <summary>
        /// Reverses SaveMatetialFile: the archive's mats.mat is copied out, renamed to tep.zip and
        /// unpacked into CadFolderPath\Materials, replacing any existing folder. Without mats.mat
        /// nothing is unpacked, though an old mats.mat under CadFolderPath is still deleted. No
        /// exception is caught here, so a failure ends Open in its catch block.
        /// </summary>
        private void OpenMatetialFile(string saveFolderPath) {
            string tsaveFolderPath = CadFolderPath + "\\Materials";
            string tzipPath = CadFolderPath + "\\tep.zip";
            string tfilePath = CadFolderPath + "\\mats.mat";
            string sfilePath = saveFolderPath + "\\mats.mat";
            if (File.Exists(tfilePath)) {
                File.Delete(tfilePath);
            }
            if (File.Exists(sfilePath)) {
                File.Copy(sfilePath, tfilePath);
                if (File.Exists(tfilePath)) {
                    if (File.Exists(tzipPath)) {
                        File.Delete(tzipPath);
                    }
                    File.Move(tfilePath, tzipPath);
                    if (Directory.Exists(tsaveFolderPath)) {
                        Directory.Delete(tsaveFolderPath, true);
                    }
                    FileCompression.UnCompression(tzipPath, tsaveFolderPath);
                    File.Delete(tzipPath);
                }
            }
        }

        /// <summary>
        /// The order here, points first and bars last, differs from GetAllShapes. DeSerialization
        /// routes each item by its Type, so loading doesn't rely on this order.
        /// </summary>
        public List<ShapeSerialization> Serialization() {
            List<ShapeSerialization> shapeSerializeList = new List<ShapeSerialization>();

            shapeSerializeList.AddRange(_CadPointList.ToSerialization());

             shapeSerializeList.AddRange(_CadRectangleList.ToSerialization());

             shapeSerializeList.AddRange(_CadEllipseList.ToSerialization());

             shapeSerializeList.AddRange(_CadCircleList.ToSerialization());

             shapeSerializeList.AddRange(_CadRegularPolygonList.ToSerialization());

             shapeSerializeList.AddRange(_CadIrregularPolygonList.ToSerialization());

             shapeSerializeList.AddRange(_CadSingleBarList.ToSerialization());

             shapeSerializeList.AddRange(_CadRectangularPatternBarList.ToSerialization());

             shapeSerializeList.AddRange(_CadCircularPatternBarList.ToSerialization());
            return shapeSerializeList;
        }

        /// <summary>
        /// Clear(false) empties the control first. An item whose ToShape returns null stops the
        /// loop, so neither it nor any later item is loaded. A shape whose Type has no case below
        /// is dropped.
        /// </summary>
        public void DeSerialization(List<ShapeSerialization> serialization) {
            this.Clear(false);

            foreach (ShapeSerialization serItem in serialization) {
                // Each shape is rebuilt against the control's current Extent.
                CadShape shape=serItem.ToShape(this.Extent, this);
                if (shape == null) {
                    return;
                }
                switch (shape.Type) {
                    case ShapeType.Bar:
                        this._CadSingleBarList.Add(shape as CadSingleBar);
                        break;
                    case ShapeType.Circle:
                        this._CadCircleList.Add(shape as CadCircle);
                        break;
                    case ShapeType.CircularPatternBarGroup:
                        this._CadCircularPatternBarList.Add(shape as CadCircularPatternBar);
                        break;
                    case ShapeType.Ellipse:
                        this._CadEllipseList.Add(shape as CadEllipse);
                        break;
                    case ShapeType.IrregularPolygon:
                        this._CadIrregularPolygonList.Add(shape as CadIrregularPolygon);
                        break;
                    case ShapeType.Point:
                        this._CadPointList.Add(shape as CadPoint);
                        break;
                    case ShapeType.Rectangle:
                        this._CadRectangleList.Add(shape as CadRectangle);
                        break;
                    case ShapeType.RectangularPatternBarGroup:
                        this._CadRectangularPatternBarList.Add(shape as CadRectangularPatternBar);
                        break;
                    case ShapeType.RegularPolygon:
                        this._CadRegularPolygonList.Add(shape as CadRegularPolygon);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads units and grid from a key/value config file, using the same keys Write2Config
        /// writes. An unknown unit shows a message but the grid is still read. Convert turns a null
        /// value into 0 and throws on text that is not a number.
        /// </summary>
        public void ReadConfig(string fileName) {
            if (!File.Exists(fileName)) {
                MessageBox.Show("Config file is missing!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string unitSystem = ReadWrightConfig.ReadConfig(keyUnit, fileName);
            string gridSpacingX = ReadWrightConfig.ReadConfig(keyGridSpacingX, fileName);
            string gridSpacingY = ReadWrightConfig.ReadConfig(keyGridSpacingY, fileName);
            string gridNumInXDirection = ReadWrightConfig.ReadConfig(keyGridNumInXDirection, fileName);
            string gridNumInYDirection = ReadWrightConfig.ReadConfig(keyGridNumInYDirection, fileName);

            if (UnitNames.ContainsKey(unitSystem)) {
                PrestrainUnitSystem = UnitNames[unitSystem];
            }
            else {
                MessageBox.Show("Unit system is missing!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.GridSettings.SpacingX = Convert.ToDouble(gridSpacingX);
            this.GridSettings.SpacingY = Convert.ToDouble(gridSpacingY);
            this.GridSettings.NumX = Convert.ToInt32(gridNumInXDirection);
            this.GridSettings.NumY = Convert.ToInt32(gridNumInYDirection);

            // InitGrid runs only after all four grid values are set.
            this.InitGrid();
        }

        /// <summary>
        /// Applies everything Save stored in the config table. SnapObject and IsShowGrid are
        /// written to their backing fields directly, not through the properties that New() and Save
        /// use.
        /// </summary>
        public void ReadConfig(ConfigFile config) {
            if (config == null) {
                MessageBox.Show("Config file is missing!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string unitSystem = config.PrestrainUnitSystem;
            string gridSpacingX = config.GridSettingsSpacingX;
            string gridSpacingY = config.GridSettingsSpacingY;
            string gridNumInXDirection = config.GridSettingsNumX;
            string gridNumInYDirection = config.GridSettingsNumY;

            if (UnitNames.ContainsKey(unitSystem)) {
                PrestrainUnitSystem = UnitNames[unitSystem];
            }
            else {
                MessageBox.Show("Unit system is missing!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.GridSettings.SpacingX = Convert.ToDouble(gridSpacingX);
            this.GridSettings.SpacingY = Convert.ToDouble(gridSpacingY);
            this.GridSettings.NumX = Convert.ToInt32(gridNumInXDirection);
            this.GridSettings.NumY = Convert.ToInt32(gridNumInYDirection);

            this._ProjectInfo = new ProjectInfo(config.Project, config.Company, config.Engineer);

            // Trim drops padding around the stored text; unknown text maps to ShapesAndGrid.
            this._SnapObject = GetSnapByStr(config.SnapStyle.Trim());
            // Convert.ToBoolean accepts True or False in any letter case and throws on other text;
            // the value Save wrote with bool.ToString is always one of these.
            this._IsShowGrid = Convert.ToBoolean(config.IsShowGrid);

            InitGrid();
        }

        /// <summary>
        /// Writes the five unit and grid values under the keys that ReadConfig(string) reads back.
        /// Project info, snap style and grid visibility are not written.
        /// </summary>
        private void Write2Config(string path) {
            ReadWrightConfig.Wright2Config(keyUnit, this.PrestrainUnitSystem.ToString(), path);

            ReadWrightConfig.Wright2Config(keyGridSpacingX, this.GridSettings.SpacingX.ToString(), path);

            ReadWrightConfig.Wright2Config(keyGridSpacingY, this.GridSettings.SpacingY.ToString(), path);

            ReadWrightConfig.Wright2Config(keyGridNumInXDirection, this.GridSettings.NumX.ToString(), path);

            ReadWrightConfig.Wright2Config(keyGridNumInYDirection, this.GridSettings.NumY.ToString(), path);
        }

        /// <summary>
        /// Matches the ESnapObject member names exactly, case included, which is what
        /// SnapObject.ToString() writes in Save. Any other text falls back to ShapesAndGrid, the
        /// same default New() sets.
        /// </summary>
        private ESnapObject GetSnapByStr(string str) {
            switch (str) {
                case "Grid":
                    return ESnapObject.Grid;
                case "None":
                    return ESnapObject.None;
                case "Shapes":
                    return ESnapObject.Shapes;
                case "ShapesAndGrid":
                    return ESnapObject.ShapesAndGrid;
                default:
                    return ESnapObject.ShapesAndGrid;
            }
        }

        /// <summary>
        /// The keys equal the enum member names, so the PrestrainUnitSystem.ToString() text written
        /// by Save maps back through this table in ReadConfig. Clearing first lets the method run
        /// again without adding a key twice.
        /// </summary>
        private void InitUnitNames() {
            UnitNames.Clear();
            UnitNames.Add("Kip_Feet", UnitSystemWidthNexuiz.Kip_Feet);
            UnitNames.Add("Kip_Inch", UnitSystemWidthNexuiz.Kip_Inch);
            UnitNames.Add("KN_M", UnitSystemWidthNexuiz.KN_M);
            UnitNames.Add("KN_MM", UnitSystemWidthNexuiz.KN_MM);
            UnitNames.Add("LB_Feet", UnitSystemWidthNexuiz.LB_Feet);
            UnitNames.Add("LB_Inch", UnitSystemWidthNexuiz.LB_Inch);
            UnitNames.Add("N_M", UnitSystemWidthNexuiz.N_M);
            UnitNames.Add("N_MM", UnitSystemWidthNexuiz.N_MM);
            UnitNames.Add("None", UnitSystemWidthNexuiz.None);
        }
    }
}
