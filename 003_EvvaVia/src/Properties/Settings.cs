/*
 * Keeps the chart formatting options as user-scoped application settings. These cover the font
 * size and boldness of the axis titles and scales, axis label visibility, and major and minor grid
 * visibility per axis. Each property reads and writes the settings store under a key equal to its
 * own name.
 */
using System.Configuration;

namespace EvvaVia.Properties
{
    /// <summary>
    /// 图表样式设置（FrmMaterialBase.SetFormat 读取）
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that its values are accessed under a
        /// lock from any thread.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default string is converted to the property's type, so an unsaved value reads as
        /// 12f; user-scoped values persist per user once they are saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public float AxisTitleSize
        {
            get { return (float)this["AxisTitleSize"]; }
            set { this["AxisTitleSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AxisTitleBold
        {
            get { return (bool)this["AxisTitleBold"]; }
            set { this["AxisTitleBold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public float AixsScaleSize
        {
            // The indexer key must equal the property name, spelling included, because the
            // settings are found by property name; renaming one without the other fails at
            // runtime.
            get { return (float)this["AixsScaleSize"]; }
            set { this["AixsScaleSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AxisScaleBold
        {
            get { return (bool)this["AxisScaleBold"]; }
            set { this["AxisScaleBold"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsXlabelVisible
        {
            get { return (bool)this["IsXlabelVisible"]; }
            set { this["IsXlabelVisible"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsYlabelVisible
        {
            get { return (bool)this["IsYlabelVisible"]; }
            set { this["IsYlabelVisible"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsXMajorGridVisable
        {
            get { return (bool)this["IsXMajorGridVisable"]; }
            set { this["IsXMajorGridVisable"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsYMajorGridVisable
        {
            get { return (bool)this["IsYMajorGridVisable"]; }
            set { this["IsYMajorGridVisable"] = value; }
        }

        /// <summary>
        /// Minor grids default to hidden, while labels and major grids default to visible.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsXMinorGridVisable
        {
            get { return (bool)this["IsXMinorGridVisable"]; }
            set { this["IsXMinorGridVisable"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsYMinorGridVisable
        {
            get { return (bool)this["IsYMinorGridVisable"]; }
            set { this["IsYMinorGridVisable"] = value; }
        }
    }
}
