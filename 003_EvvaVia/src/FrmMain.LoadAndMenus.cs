/*
 * Handles the main form's startup, pointer feedback, unit-menu switching and model reset. OnLoad
 * reads settings from fixed offsets in embedded data, applies them to the tabs and the second
 * canvas, and passes this form to helper forms. The mouse handlers map pointer positions through
 * the canvases into the status label. Over the second canvas, they can also show a hint built from
 * McOutput for the shape under the pointer. Unit menu clicks set a unit value on both canvases and
 * echo the chosen menu on the drop-down, while ClearModel resets the material forms, drops
 * McOutput and reinitialises the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DalbeTec;
using DalbeTec.Shape;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        // 窗体初始化
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first, so the standard Load event has already been raised before
            // any of the settings below are applied.
            base.OnLoad(e);
            // Each setting is read from its own fixed offset in embedded data; consecutive int and
            // float reads here sit four bytes apart.
            Holder114.Invoke(documentTabs, EmbeddedDataReader.ReadInt(12576));
            // Any nonzero stored value turns autosave on; zero leaves it off.
            isAutoSaveEnabled = EmbeddedDataReader.ReadInt(12580) != 0;
            Holder114.Invoke(documentTabs, EmbeddedDataReader.ReadInt(12584));
            // A value built from a pooled string, a stored float and a FontStyle cast from a
            // stored int is handed to the second canvas.
            SlotHolder121.Invoke(cadControl2, InternalHolder95.Call(StringPool.ReadString(1), EmbeddedDataReader.ReadFloat(12588), (FontStyle)EmbeddedDataReader.ReadInt(12592)));
            Marker074.Invoke(cadControl2, EmbeddedDataReader.ReadInt(12596) != 0);
            CanvasOptionHolder.Invoke(cadControl2, EmbeddedDataReader.ReadInt(12600) != 0);
            // The move-shapes and unconfined-concrete forms each receive this form as an argument
            // during load.
            SlotHolder125.Invoke(moveShapesForm, this);
            // gridCopyPaster is created for gridResults during load.
            gridCopyPaster = SlotHolder101.Call(gridResults);
            SingletonHolder107.Invoke(unconfinedConcreteForm, this);
            // Material types are reset last, after the helper forms have received this form.
            ResetMaterialTypes();
        }

        private void OnPrimaryCanvasMouse(object sender, MouseEventArgs e)
        {
            // The event position is turned into a point and mapped through cadControl1 into a
            // MapPoint. Both of its coordinates are then formatted by cadControl1 into the status
            // label using a pooled format string.
            MapPoint mapPoint = InstanceHolder105.Invoke(cadControl1, InstanceHolder087.Call(InstanceHolder045.Invoke(e)));
            Token101.Invoke(statusLabel, Token95.Call(StringPool.ReadString(18377), SingletonHolder086.Invoke(cadControl1, MapPointXGetter.Invoke(mapPoint)), SingletonHolder086.Invoke(cadControl1, SingletonHolder25.Invoke(mapPoint))));
        }

        public string ValidateNum(double value)
        {
            // The method formats rather than checks. Values whose magnitude exceeds a stored
            // threshold are rounded with a stored int and formatted without a pattern, while
            // smaller ones are formatted with a pooled pattern instead.
            if (MagnitudeHolder.Call(value) > EmbeddedDataReader.ReadDouble(12604))
            {
                double rounded = InstanceHolder031.Call(value, EmbeddedDataReader.ReadInt(12612));
                // The rounded local is passed by ref, so the parameter value itself is left
                // unchanged.
                return Holder095.Call(ref rounded);
            }
            return Holder117.Call(ref value, StringPool.ReadString(43));
        }

        private void OnSecondaryMouse(object sender, MouseEventArgs e)
        {
            // This is the same status update as the primary canvas, except that the point is
            // mapped through cadControl2 while the formatting still goes through cadControl1.
            MapPoint mapPoint = InstanceHolder105.Invoke(cadControl2, InstanceHolder087.Call(InstanceHolder045.Invoke(e)));
            Token101.Invoke(statusLabel, Token95.Call(StringPool.ReadString(18377), SingletonHolder086.Invoke(cadControl1, MapPointXGetter.Invoke(mapPoint)), SingletonHolder086.Invoke(cadControl1, SingletonHolder25.Invoke(mapPoint))));
            // Any exception from the hint logic is caught and discarded. The status label update
            // above stands, and the handler returns normally.
            try
            {
                // Hints are computed only when menuResultHints reports true and analysis output
                // exists.
                if (Token68.Invoke(menuResultHints))
                {
                    if (McOutput != null)
                    {
                        CadShape curShape = Holder073.Invoke(cadControl2);
                        List<PointF> objList = SharedHolder48.Invoke(curShape);
                        // Hit-tests the pointer position against the point list of cadControl2's
                        // current shape.
                        if (Holder003.Invoke(cadControl2, InstanceHolder087.Call(InstanceHolder045.Invoke(e)), objList))
                        {
                            // One stored flag is applied to hintLabel on a hit, and a different
                            // stored flag is applied on a miss.
                            Holder007.Invoke(hintLabel, EmbeddedDataReader.ReadInt(12616) != 0);
                            // The horizontal scroll bar's value picks which entry of
                            // McOutput.secOutput is queried, and it is used with no range check
                            // here.
                            int index = ScrollValueReader.Invoke(horizontalScrollBar);
                            MC.MouseResult mouseResult = SingletonHolder005.Call(SlotHolder145.Invoke(McOutput.secOutput, index), SingletonHolder25.Invoke(mapPoint));
                            // The hint text is built in three steps: the point's second
                            // coordinate, then the result's deltaY, then its strain, each preceded
                            // by a pooled string. The first two also append a pooled suffix, which
                            // the third omits.
                            string text = "";
                            text = Marker098.Call(text, StringPool.ReadString(18396), Marker082.Call(this, SingletonHolder25.Invoke(mapPoint)), StringPool.ReadString(18445));
                            text = Marker098.Call(text, StringPool.ReadString(18448), Marker082.Call(this, mouseResult.deltaY), StringPool.ReadString(18445));
                            text = InstanceHolder083.Call(text, StringPool.ReadString(18487), Marker082.Call(this, mouseResult.strain));
                            Token96.Invoke(hintLabel, text);
                            // The label is placed at an offset, read from embedded data, from the
                            // event position.
                            LabelOffsetHolder.Invoke(hintLabel, SingletonHolder1102.Invoke(e) + EmbeddedDataReader.ReadInt(12620));
                            Marker103.Invoke(hintLabel, Holder047.Invoke(e));
                        }
                        else
                        {
                            Holder007.Invoke(hintLabel, EmbeddedDataReader.ReadInt(12624) != 0);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void OnPrimaryCanvasChanged()
        {
        }

        /// <summary>
        /// After the first call on unitLabels, nine entries are registered. Eight of them pair a
        /// stored unit value with a value taken from a menu item, and the ninth uses a pooled
        /// string.
        /// </summary>
        private void ConfigureMenus()
        {
            LabelListHolder.Invoke(unitLabels);
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12628), SharedHolder38.Invoke(menuReport));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12632), SharedHolder38.Invoke(menuCheck));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12636), SharedHolder38.Invoke(menuLoads));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12640), SharedHolder38.Invoke(menuResults));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12644), SharedHolder38.Invoke(menuMaterials));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12648), SharedHolder38.Invoke(menuSection));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12652), SharedHolder38.Invoke(menuAnalysis));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12656), SharedHolder38.Invoke(menuDesign));
            SharedHolder11.Invoke(unitLabels, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12660), StringPool.ReadString(7245));
        }

        /// <summary>
        /// Each unit menu handler reads two separate stored values, one per canvas, so the canvases
        /// can differ. It then shows the clicked menu's value on dropDownUnits, and the other seven
        /// handlers follow the same pattern.
        /// </summary>
        private void OnMenuAnalysisClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12664));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12668));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuAnalysis));
        }

        private void OnMenuDesignClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12672));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12676));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuDesign));
        }

        private void OnMenuMaterialsClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12680));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12684));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuMaterials));
        }

        private void OnMenuSectionClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12688));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12692));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuSection));
        }

        private void OnMenuLoadsClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12696));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12700));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuLoads));
        }

        private void OnMenuResultsClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12704));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12708));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuResults));
        }

        private void OnMenuReportClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12712));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12716));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuReport));
        }

        private void OnMenuCheckClick(object sender, EventArgs e)
        {
            Token90.Invoke(cadControl1, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12720));
            Token90.Invoke(cadControl2, (UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(12724));
            Token101.Invoke(dropDownUnits, SharedHolder38.Invoke(menuCheck));
        }

        private void OnPrimaryCanvasKeyDown(object sender, KeyEventArgs e)
        {
            // Compares the pressed key's code against a stored value and, on a match, switches
            // cadControl1 to a stored tool; all other keys are ignored.
            if ((int)SharedHolder36.Invoke(e) == EmbeddedDataReader.ReadInt(12728))
            {
                Token20.Invoke(cadControl1, (CurrentTool)EmbeddedDataReader.ReadInt(12732));
            }
        }

        private void UpdateMaterialForms()
        {
            // Calls one method on each of eight material forms. idealizedCurveForm, which
            // ClearModel resets, is not included here.
            SharedHolder77.Invoke(unconfinedConcreteForm);
            SingletonHolder027.Invoke(confinedCircularForm);
            SingletonHolder068.Invoke(confinedRectangularForm);
            Holder099.Invoke(mildSteelForm);
            SingletonHolder14.Invoke(prestressingSteelForm);
            SingletonHolder118.Invoke(bilinearSteelForm);
            Holder082.Invoke(apiPipeSteelForm);
            Marker078.Invoke(userDefinedForm);
        }

        private void ClearModel()
        {
            UnconfinedFormHolder.Invoke(unconfinedConcreteForm);
            CircularFormHolder.Invoke(confinedCircularForm);
            SingletonHolder119.Invoke(confinedRectangularForm);
            MildSteelFormHolder.Invoke(mildSteelForm);
            SharedHolder129.Invoke(prestressingSteelForm);
            InstanceHolder014.Invoke(bilinearSteelForm);
            PipeSteelFormHolder.Invoke(apiPipeSteelForm);
            SingletonHolder128.Invoke(userDefinedForm);
            SharedHolder107.Invoke(idealizedCurveForm);
            // McOutput is cleared before reinitialising. While it is null, the second canvas's
            // mouse handler skips building hints.
            McOutput = null;
            ApplicationInitializer.Call(this, null);
            // Material types and then the form are reset, both after the initialiser call.
            ResetMaterialTypes();
            ResetForm();
        }
    }
}
