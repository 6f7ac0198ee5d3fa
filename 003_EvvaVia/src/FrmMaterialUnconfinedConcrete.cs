// FrmMaterialUnconfinedConcrete.cs
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalbeTec;
using DalbeTec.Material;
using ZedGraph;

namespace EvvaVia
{
    /// <summary>
    /// 混凝土受压应力应变曲线对话框
    /// </summary>
    public partial class FrmMaterialUnconfinedConcrete :FrmMaterialBase
    {
        #region Init
        /// <summary>
        /// 混凝土受压应力应变曲线对话框
        /// </summary>
        public FrmMaterialUnconfinedConcrete()
        {
            // 初始化对象
            this.materials = new List<MaterialUnconfinedConcrete>();
            this.materials2 = new List<MaterialUnconfinedConcrete>();
           

            // 混凝土
            this.firstMax                = Singletons.EmbeddedDataReader.ReadDouble(5560);
            // The four double limits come from the embedded data reader at fixed offsets that step
            // by eight, the size of a double, and are readonly, so they stay fixed for the
            // dialog's lifetime.
            this.secondMax               = Singletons.EmbeddedDataReader.ReadDouble(5568);
            this.residualStress          = Singletons.EmbeddedDataReader.ReadDouble(5576);
            this.elasticModulus          = Singletons.EmbeddedDataReader.ReadDouble(5584);


            this.tipsForm = new FrmTips();
            // The stored integer becomes a flag: 0 gives false, and any other value, such as 1 or
            // -1, gives true.
            this.isModified = Singletons.EmbeddedDataReader.ReadInt(5592) != 0;
            // Starts empty; lookups by name use the default string comparer, which is
            // case-sensitive.
            this.unitSystemsByName = new Dictionary<string, UnitSystemWidthNexuiz>();
            // The title and file extension come from resource text by index, so changing that
            // table changes both without touching this code.
            this.displayTitle = Singletons.ResourceText.ReadString(9520);
            this.fileExtension         = Singletons.ResourceText.ReadString(9521);
            // InitializeComponent runs before SetFormat so that chartControl, which no earlier
            // line assigns, is set up before it is formatted.
            InitializeComponent();
            SetFormat(chartControl);
        }

        #endregion


        #region Dispose

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only when disposing is true; during finalization only the
            // base class runs.
            if (disposing)
            {
                // Guarded because components can be null, and calling Dispose on null would throw.
                if (components != null) components.Dispose();
               
            }
            // Runs in both cases so the base form still frees its own handles.
            base.Dispose(disposing);
        }
        #endregion Dispose

        /// <summary>
        /// Owns the components that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitSide;
        private System.Windows.Forms.GroupBox groupMaterials;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListBox materialList;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Label labelMaterialList;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.GroupBox groupProperties;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.TextBox stepTextBox;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox densityTextBox;
        private System.Windows.Forms.TextBox firstValueBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label labelStrength;
        private System.Windows.Forms.Label labelModulus;
        private System.Windows.Forms.Label labelDensity;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.SplitContainer splitBottom;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private ZedGraph.ZedGraphControl chartControl;

        /// <summary>
        /// 混凝土类目列表
        /// </summary>
        private readonly List<MaterialUnconfinedConcrete> materials;

        /// <summary>
        /// 默认曲线种类
        /// </summary>
        private readonly List<MaterialUnconfinedConcrete> materials2;

        /// <summary>
        /// Not set by the constructor, so it stays null until a unit system is chosen.
        /// </summary>
        private UnitSystemWidthNexuiz unitSystem;

        private readonly double firstMin;
        private readonly double firstMax;
        private readonly double secondMin;
        private readonly double secondMax;
        private readonly double residualStress;
        private readonly double elasticModulus;
        /// <summary>
        /// Both flags start false on each new dialog.
        /// </summary>
        bool confirmedOverwrite = false;
        bool isDirty = false;

        #region NewWindow

        /// <summary>
        /// One tips window is created per dialog in the constructor and kept here.
        /// </summary>
        FrmTips tipsForm;
        bool isModified;
        private Dictionary<string, UnitSystemWidthNexuiz> unitSystemsByName;
        private string displayTitle;
        private string fileExtension;
        #endregion
    }
}
