/*
 * A form for entering and checking confined circular concrete materials. CalculateAndPlot reads
 * the numeric text boxes and picks which extra parameters to read from them by the type combo box.
 * It then validates the inputs, converts them to a fixed unit system and calls
 * InputGeneration.ConfinedConcCircular. The returned point list fills the result grid and is drawn
 * on the graph. The Materials list is shared with callers, and ClearData empties it and resets the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MC;
using Singletons;
using DalbeTec.Material;

namespace EvvaVia
{
    public partial class FrmMaterialConfinedConcreteCir : FrmMaterialBase
    {
        #region <字段>

        /// <summary>
        /// 材料集合
        /// </summary>
        private readonly List<MaterialConfinedConcreteCir> materials = new List<MaterialConfinedConcreteCir>();

        /// <summary>
        /// 单位设置信息状态
        /// </summary>
        private DalbeTec.UnitSystemWidthNexuiz unitSystem;

        /// <summary>
        /// Field initializers run before the constructor body, so each of these embedded values is
        /// read once per form instance, before InitializeComponent builds the controls.
        /// </summary>
        private readonly double spareValue1;
        private readonly double constantValue1 = EmbeddedDataReader.ReadDouble(20360);
        private readonly double heightMinimum;
        private readonly double constantValue2 = EmbeddedDataReader.ReadDouble(20368);
        private readonly double ratioMinimum;
        private readonly double constantValue3 = EmbeddedDataReader.ReadDouble(20376);
        private readonly double coverMinimum;
        private readonly double constantValue4 = EmbeddedDataReader.ReadDouble(20384);
        private readonly double spacingMinimum;
        private readonly double constantValue5 = EmbeddedDataReader.ReadDouble(20392);
        private readonly double spareValue6;
        private readonly double constantValue6 = EmbeddedDataReader.ReadDouble(20400);
        private readonly double hoopMinimum;
        private readonly double constantValue7 = EmbeddedDataReader.ReadDouble(20408);
        private readonly double diameterMinimum;
        private readonly double constantValue8 = EmbeddedDataReader.ReadDouble(20416);
        private readonly double areaMinimum;
        private readonly double areaMaximum = EmbeddedDataReader.ReadDouble(20424);
        private readonly double spareValue10;
        private readonly double constantValue10 = EmbeddedDataReader.ReadDouble(20432);

        /// <summary>
        /// Both flags start false; in the code here neither is read or changed.
        /// </summary>
        private bool hasExtraOption = false;

        private bool IsModified = false;

        /// <summary>
        /// 提示窗体
        /// </summary>
        private FrmTips tipsForm = new FrmTips();

        /// <summary>
        /// 文本
        /// </summary>
        private string captionText = StringPool.ReadString(23126);
        /// <summary>
        /// 文件名
        /// </summary>
        private readonly string fileName = StringPool.ReadString(23133);

        /// <summary>
        /// 原始材料列表
        /// </summary>
        private readonly List<MaterialConfinedConcreteCir> originalMaterials = new List<MaterialConfinedConcreteCir>();

        /// <summary>
        /// Any nonzero embedded integer makes this flag true; zero makes it false.
        /// </summary>
        private bool restoreOnClose = EmbeddedDataReader.ReadInt(20440) != 0;

        /// <summary>
        /// Controls created by InitializeComponent; the Param*Box text boxes are the inputs that
        /// CalculateAndPlot parses, and DataGrid and GraphControl show its result.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer mainSplitContainer;
        private SplitContainer sideSplitContainer;
        private GroupBox materialGroupBox;
        private Button listActionButton;
        private ListBox materialListBox;
        private Button deleteButton;
        private Label materialLabel;
        private Button applyButton;
        private GroupBox parametersGroupBox;
        private TextBox ParamJBox;
        private TextBox ParamIBox;
        private TextBox ParamHBox;
        private Label firstValueLabel;
        private Label secondValueLabel;
        private Label thirdValueLabel;
        private Button calculateButton;
        private Label gridLabel;
        private TextBox NameBox;
        private Label extraLabel1;
        private Label extraLabel2;
        private SplitContainer resultSplitContainer;
        private DataGridView DataGrid;
        private Button exportButton;
        private Button saveButton;
        private TextBox ParamGBox;
        private TextBox ParamMBox;
        private TextBox ParamLBox;
        private Label unitLabel1;
        private Label unitLabel2;
        private Label unitLabel3;
        private TextBox ParamKBox;
        private Label unitLabel4;
        private Panel leftInputPanel;
        private ComboBox MaterialTypeBox;
        private Panel rightInputPanel;
        private ComboBox typeComboBox;
        private Label extraLabel3;
        private TextBox ParamPBox;
        private Label firstParamLabel;
        private TextBox ParamQBox;
        private Label thirdParamLabel;
        private TextBox ParamRBox;
        private Label secondParamLabel;
        private Button closeButton;
        private ZedGraph.ZedGraphControl GraphControl;
        #endregion

        #region <构造函数与控件的初始化>

        /// <summary>
        /// 混凝土材料列表的构造函数
        /// </summary>
        public FrmMaterialConfinedConcreteCir()
        {
            // This must run first, because GraphControl is only created here and SetFormat on the
            // next line needs it.
            InitializeComponent();

            // SetFormat comes from FrmMaterialBase and formats the graph control once at
            // construction.
            SetFormat(this.GraphControl);
        }

        /// <summary>
        /// 执行FORM一些特殊初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base call comes first so the form's Load event handlers run before the two combo
            // selections below are set.
            base.OnLoad(e);
            // Setting SelectedIndex raises SelectedIndexChanged only when the index actually
            // changes, so handlers tied to either combo can run here during load.
            MaterialTypeBox.SelectedIndex = EmbeddedDataReader.ReadInt(18144);
            typeComboBox.SelectedIndex = EmbeddedDataReader.ReadInt(18148);
        }

        /// <summary>
        /// 清除材料数据并重置控件
        /// </summary>
        public void ClearData()
        {
            // Materials returns the same list object as the field, so this also empties the list
            // that outside holders of Materials see.
            Materials.Clear();
            ResetControls();
        }

        #endregion

        #region <事件>

        /// <summary>
        /// 类型下拉框选择发生了变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateParameterVisibility(object sender, EventArgs e)
        {
            // Index 0 and every other index each read their own set of six embedded flags; a
            // nonzero flag shows the control and zero hides it.
            if (typeComboBox.SelectedIndex == 0)
            {
                firstParamLabel.Visible = EmbeddedDataReader.ReadInt(18152) != 0;
                ParamPBox.Visible = EmbeddedDataReader.ReadInt(18156) != 0;
                secondParamLabel.Visible = EmbeddedDataReader.ReadInt(18160) != 0;
                thirdParamLabel.Visible = EmbeddedDataReader.ReadInt(18164) != 0;
                ParamRBox.Visible = EmbeddedDataReader.ReadInt(18168) != 0;
                ParamQBox.Visible = EmbeddedDataReader.ReadInt(18172) != 0;
            }
            else
            {
                firstParamLabel.Visible = EmbeddedDataReader.ReadInt(18176) != 0;
                ParamPBox.Visible = EmbeddedDataReader.ReadInt(18180) != 0;
                secondParamLabel.Visible = EmbeddedDataReader.ReadInt(18184) != 0;
                thirdParamLabel.Visible = EmbeddedDataReader.ReadInt(18188) != 0;
                ParamRBox.Visible = EmbeddedDataReader.ReadInt(18192) != 0;
                ParamQBox.Visible = EmbeddedDataReader.ReadInt(18196) != 0;
            }
        }

        /// <summary>
        /// 结果表格单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnResultCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// 材料集合
        /// </summary>
        public List<MaterialConfinedConcreteCir> Materials
        {
            // The field is readonly, so this always returns the one list created with the form,
            // never a copy; callers who add or remove items change the form's data directly.
            get
            {
                return materials;
            }
        }

        /// <summary>
        /// 计算材料曲线并显示结果
        /// </summary>
        private void CalculateAndPlot()
        {
            // Any failure below, such as a FormatException from non-numeric or empty box text,
            // ends the calculation and goes to the catch block, leaving the grid and graph as they
            // were.
            try
            {
                double _poissonsRatio = (double)Convert.ToDouble(this.ParamGBox.Text);
                double _fck = (double)Convert.ToDouble(this.ParamHBox.Text);
                double _elasticModulus = (double)Convert.ToDouble(this.ParamIBox.Text);
                double _strainMaximumCompression = (double)Convert.ToDouble(this.ParamJBox.Text);

                double _fYEu = (double)Convert.ToDouble(this.ParamKBox.Text);
                double _strainSteelMaximum = (double)Convert.ToDouble(this.ParamLBox.Text);
                double _selfweightDensity = (double)Convert.ToDouble(this.ParamMBox.Text);
                string _materialName = (string)Convert.ToString(this.MaterialTypeBox.Text);

                // These embedded defaults cover the parameters that the chosen type does not read
                // from the text boxes, so every argument to ConfinedConcCircular still has a
                // value.
                bool _optimizedStatsuConstraintStirrup = EmbeddedDataReader.ReadInt(18200) != 0;
                double _optimizedRatioMinStirrup = EmbeddedDataReader.ReadDouble(18204);
                double _optimizedRatioYieldStrength = EmbeddedDataReader.ReadDouble(18212);
                double _levelHeightSR = EmbeddedDataReader.ReadDouble(18220);

                // With index 0 only the P box is read, and the Q and R values keep their defaults.
                // With index 1 the Q and R boxes are read, and the stirrup flag and P value keep
                // the defaults from 18200 and 18204.
                if (this.typeComboBox.SelectedIndex == 0)
                {
                    _optimizedStatsuConstraintStirrup = EmbeddedDataReader.ReadInt(18228) != 0;
                    _optimizedRatioMinStirrup = (double)Convert.ToDouble(this.ParamPBox.Text);
                }
                else
                {
                    _optimizedRatioYieldStrength = (double)Convert.ToDouble(this.ParamQBox.Text);
                    _levelHeightSR = (double)Convert.ToDouble(this.ParamRBox.Text);
                }

                // When ValidateInputs returns false, the method returns before any unit
                // conversion, so the grid and graph keep their earlier contents.
                if (!ValidateInputs(_poissonsRatio, _fck, _strainSteelMaximum, _elasticModulus,
                    _fYEu, _selfweightDensity, _strainMaximumCompression,
                    _optimizedRatioMinStirrup, _levelHeightSR, _optimizedRatioYieldStrength,
                    typeComboBox.SelectedIndex))
                {
                    return;
                }
                // The source system is the current value of unitSystem and the target is the
                // embedded integer cast to the same enum; each UnitKey result is passed to the
                // UnitConvert constructor.
                UnitConvert unit = new UnitConvert(UnitKey(unitSystem),
                    UnitKey((DalbeTec.UnitSystemWidthNexuiz)EmbeddedDataReader.ReadInt(18232)));
                // Each input is converted from the current unit system to the unit system read
                // from 18232 before the calculation, so the values sent to InputGeneration are
                // not the values shown in the boxes.
                double _poissonsRatioNew = unit.Stress(_poissonsRatio);
                // Each value goes through the conversion kind named in its call, Stress, Area or
                // Length, so two inputs with the same number can come out with different converted
                // values.
                double _compressiveStrengthNew = unit.Stress(_fck);
                double _elasticModulusNew = unit.Area(_elasticModulus);
                double _strainMaximumCompressionNew = unit.Length(_strainMaximumCompression);
                double _steelYieldStrengthNew = unit.Stress(_fYEu);
                double _selfweightDensityNew = unit.Length(_selfweightDensity);
                double _optimizedRatioYieldStrengthNew = unit.Length(_optimizedRatioYieldStrength);
                double _levelHeightSRNew = unit.Area(_levelHeightSR);

                // _strainSteelMaximum, _materialName, the stirrup flag and
                // _optimizedRatioMinStirrup are passed without unit conversion; the other numbers
                // are passed as converted. The result is an ordered list of value pairs.
                List<KeyValuePair<double, double>> listResultValue = InputGeneration.ConfinedConcCircular(_poissonsRatioNew,
                    _compressiveStrengthNew, _elasticModulusNew, _strainMaximumCompressionNew, _steelYieldStrengthNew,
                    _strainSteelMaximum, _selfweightDensityNew, _materialName, _optimizedStatsuConstraintStirrup,
                    _optimizedRatioMinStirrup, _optimizedRatioYieldStrengthNew, _levelHeightSRNew);
                // The same list feeds both the grid and the curve, so the table and the graph
                // always show the same points from one calculation.
                FillGrid(listResultValue);
                
                // PlotCurve runs after FillGrid, so if it throws, the grid already holds the new
                // values while the graph may not.
                PlotCurve(listResultValue);

            }
            catch (Exception err)
            {
                // err.ToString() includes the exception type, message and stack trace, and the
                // returned DialogResult is not used afterwards.
                DialogResult res = MessageBox.Show(err.ToString(), StringPool.ReadString(420),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 计算按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCalculateClick(object sender, EventArgs e)
        {
            // The button only starts the shared calculation, so clicking Calculate behaves the
            // same as any other call to CalculateAndPlot.
            CalculateAndPlot();
        }

        /// <summary>
        /// 计算修正值
        /// </summary>
        /// <param name="compressiveStrength"></param>
        /// <returns></returns>
        private double ComputeCorrectedValue(double compressiveStrength)
        {
            // Values below the threshold read from 18244 and values at or above it round to
            // different numbers of places.
            if (compressiveStrength < EmbeddedDataReader.ReadDouble(18244))
                return Math.Round(compressiveStrength, EmbeddedDataReader.ReadInt(18252));
            else
                return Math.Round(compressiveStrength, EmbeddedDataReader.ReadInt(18256));
        }

    }
}
