namespace Zennofen.SpectrumViewer {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Zennofen.SpectrumViewer.Calculation;
    using Zennofen.SpectrumViewer.Data;
    using Elegant.Ui;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;

    using Point = NationalInstruments.UI.Point;
    using Spectrum = Zennofen.SpectrumViewer.Data.Spectrum;
    using Button = Elegant.Ui.Button;
    using ComboBox = Elegant.Ui.ComboBox;
    using NumericUpDown = Elegant.Ui.NumericUpDown;

    /// <summary>
    /// The main form of the application.
    /// </summary>
    public partial class MainForm: Form {
        #region Aliases
        [Flags]
        private enum DeviceCapsIndex {
            PHYSICALWIDTH = 110,
            HORZRES = 8,
            LOGPIXELSX = 88,
            PHYSICALHEIGHT = 111,
            VERTRES = 10,
            LOGPIXELSY = 90,
        }
        #endregion

        #region Data
        /// <summary>
        /// Declaration of component variables.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Ribbon ribbon;
        private RibbonTabPage graphTabPage;
        private RibbonGroup zoomGroup;
        private FormFrameSkinner formFrameSkinner;
        private ApplicationMenu applicationMenu;
        private Button openButton;
        private OpenFileDialog openSpectrumDlg;
        private MultiSelectTreeView treeView;
        private Button showAllButton;
        private Button peakZoomButton;
        private RibbonGroup formatGroup;
        private RibbonGroup yAxisGroup;
        private ToggleButton showGridButton;
        private ToggleButton showLogarithmicYAxisButton;
        private Button setYAxisButton;
        private RibbonTabPage manipulationTabPage;
        private RibbonGroup operationsGroup;
        private Button arithmeticButton;
        private ComboBox arithmetricOperationBox;
        private NumericUpDown arithmetricValueBox;
        private Button spectralAdditionButton;
        private Button spectralSubtractionButton;
        private ToggleButton showCursorsButton;
        private Button spectralWipeButton;
        private Button averageButton;
        private Button convertButton;
        private Button expandButton;
        private NumericUpDown startBox;
        private NumericUpDown endBox;
        private Button baselineCorrectionButton;
        private Button baselineSettingsButton;
        private Button baselineAddBandButton;
        private Button baselineClearButton;
        private Separator separator1;
        private Button closeButton;
        private Button closeAllButton;
        private Button saveAsButton;
        private Button saveBatchButton;
        private SaveFileDialog saveSpectrumDlg;
        private Separator separator2;
        private Button aboutButton;
        private DropDown printMenuButton;
        private ApplicationMenuRightPanePopupMenu applicationMenuRightPanePopupMenu1;
        private Separator separator3;
        private Button printButton;
        private Button printPreviewButton;
        private Button pageSetupButton;
        private PrintDocument printDocument;
        private PageSetupDialog pageSetupDlg;
        private PrintPreviewDialog printPreviewDlg;
        private ContextMenuStrip treeMenu;
        private ToolStripMenuItem treeMenuCloseItem;
        private ToolStripMenuItem treeMenuPropertiesItem;
        private ToolStripMenuItem treeMenuVisibleItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem treeMenuColourItem;
        private ColorDialog colourDlg;
        private readonly Color[] DefaultColours;
        private Button saveButton;
        private Button cropButton;
        private Separator separator4;
        private Separator separator5;
        private Button xAxisShiftButton;
        private Button xAxisScaleButton;
        private Button xAxisStretchButton;

        private Separator separator6;
        private Button peakPositionbutton;
        private Button resetButton;
        private Separator separator7;
        private Button undoButton;

        private readonly string applicationFolder;
        private readonly string settingsPath;
        private readonly List<Spectrum> spectra;
        private readonly List<Spectrum> spectraBackup;
        private readonly List<TreeNode> nodesBackup;
        private readonly List<int> selectedNodesBackup;

        private List<BaselineBand> baselineBands;

        private bool isPrintPreview = false;

        private int maximumMruItemCount;

        private double lastCursor1Position;
        private double lastCursor2Position;

        private bool treeViewEvents;
        private SaveSpectrumDialogResult automaticDialogResult;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Is true if managed resources should be disposed; otherwise, false.</param>
        /// <filterpriority>1</filterpriority>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, DeviceCapsIndex index);
    }
}
