/*
 * Captures a control's serialized shapes and its settings, then writes them back into the same or
 * another control.
 */
using System.Collections.Generic;
using DalbeTec.Data;

namespace DalbeTec
{
    public class ShapesCopy
    {
        public List<ShapeSerialization> serialization { get; set; }

        public ConfigFile config { get; set; }

        public ShapesCopy(DalbeTec.UI.CadControl control)
        {
            serialization=control.Serialization();
            // Unit system, grid spacing and counts, project details, snap mode and grid visibility
            // are all stored as strings.
            config = new ConfigFile(control.PrestrainUnitSystem.ToString(),
                                    control.GridSettings.SpacingX.ToString(),
                                    control.GridSettings.SpacingY.ToString(),
                                    control.GridSettings.NumX.ToString(),
                                    control.GridSettings.NumY.ToString(),
                                    control.ProjectInfo.Project,
                                    control.ProjectInfo.Company,
                                    control.ProjectInfo.Engineer,
                                    control.SnapObject.ToString(),
                                    control.IsShowGrid.ToString());
        }

        public void ToBuddyControl(DalbeTec.UI.CadControl control)
        {
            var SystemType = control.PrestrainUnitSystem;
            // The config is applied before the shapes are read back, and the previous unit system
            // is put back at the end, so the control ends in the unit system it had before the
            // call.
            control.Clear(false);
            control.ReadConfig(config);
            control.DeSerialization(serialization);
            control.Invalidate();
            control.PrestrainUnitSystem = SystemType;
        }
    }
}
