/*
 * Lays out the main window: a ribbon of spectrum commands above a splitter holding the graph and a
 * multi-select spectrum tree with its context menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Elegant.Ui;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace Zennofen.SpectrumViewer
{
    public partial class MainForm : Form
    {
        private SplitContainer splitter;
        private ScatterGraph graphCtrl;
        private ScatterPlot scatterPlot1;
        /// <summary>
        /// Both cursors start hidden and snap to the data points of scatterPlot1.
        /// </summary>
        private XYCursor cursor1;
        private XYCursor cursor2;
        private XAxis xAxis;
        private YAxis yAxis;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbon = new Elegant.Ui.Ribbon();
            this.applicationMenu = new Elegant.Ui.ApplicationMenu();
            this.openButton = new Elegant.Ui.Button();
            this.saveButton = new Elegant.Ui.Button();
            this.saveAsButton = new Elegant.Ui.Button();
            this.saveBatchButton = new Elegant.Ui.Button();
            this.separator1 = new Elegant.Ui.Separator();
            this.printMenuButton = new Elegant.Ui.DropDown();
            this.applicationMenuRightPanePopupMenu1 = new Elegant.Ui.ApplicationMenuRightPanePopupMenu();
            this.printButton = new Elegant.Ui.Button();
            this.printPreviewButton = new Elegant.Ui.Button();
            this.pageSetupButton = new Elegant.Ui.Button();
            this.separator3 = new Elegant.Ui.Separator();
            this.closeButton = new Elegant.Ui.Button();
            this.closeAllButton = new Elegant.Ui.Button();
            this.separator2 = new Elegant.Ui.Separator();
            this.aboutButton = new Elegant.Ui.Button();
            this.manipulationTabPage = new Elegant.Ui.RibbonTabPage();
            this.operationsGroup = new Elegant.Ui.RibbonGroup();
            this.arithmeticButton = new Elegant.Ui.Button();
            this.arithmetricOperationBox = new Elegant.Ui.ComboBox();
            this.arithmetricValueBox = new Elegant.Ui.NumericUpDown();
            this.spectralAdditionButton = new Elegant.Ui.Button();
            this.spectralSubtractionButton = new Elegant.Ui.Button();
            this.separator6 = new Elegant.Ui.Separator();
            this.separator7 = new Elegant.Ui.Separator();
            this.undoButton = new Elegant.Ui.Button();
            this.spectralWipeButton = new Elegant.Ui.Button();
            this.averageButton = new Elegant.Ui.Button();
            this.convertButton = new Elegant.Ui.Button();
            this.expandButton = new Elegant.Ui.Button();
            this.cropButton = new Elegant.Ui.Button();
            this.peakPositionbutton = new Elegant.Ui.Button();
            this.startBox = new Elegant.Ui.NumericUpDown();
            this.endBox = new Elegant.Ui.NumericUpDown();
            this.resetButton = new Elegant.Ui.Button();
            this.separator4 = new Elegant.Ui.Separator();
            this.baselineCorrectionButton = new Elegant.Ui.Button();
            this.baselineSettingsButton = new Elegant.Ui.Button();
            this.baselineAddBandButton = new Elegant.Ui.Button();
            this.baselineClearButton = new Elegant.Ui.Button();
            this.separator5 = new Elegant.Ui.Separator();
            this.xAxisShiftButton = new Elegant.Ui.Button();
            this.xAxisScaleButton = new Elegant.Ui.Button();
            this.xAxisStretchButton = new Elegant.Ui.Button();
            this.showAllButton = new Elegant.Ui.Button();
            this.showCursorsButton = new Elegant.Ui.ToggleButton();
            this.graphTabPage = new Elegant.Ui.RibbonTabPage();
            this.zoomGroup = new Elegant.Ui.RibbonGroup();
            this.peakZoomButton = new Elegant.Ui.Button();
            this.formatGroup = new Elegant.Ui.RibbonGroup();
            this.yAxisGroup = new Elegant.Ui.RibbonGroup();
            this.showGridButton = new Elegant.Ui.ToggleButton();
            this.showLogarithmicYAxisButton = new Elegant.Ui.ToggleButton();
            this.setYAxisButton = new Elegant.Ui.Button();
            this.formFrameSkinner = new Elegant.Ui.FormFrameSkinner();
            this.splitter = new System.Windows.Forms.SplitContainer();
            this.graphCtrl = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.cursor1 = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis = new NationalInstruments.UI.XAxis();
            this.yAxis = new NationalInstruments.UI.YAxis();
            this.cursor2 = new NationalInstruments.UI.XYCursor();
            this.treeMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.treeMenuCloseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeMenuPropertiesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.treeMenuColourItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeMenuVisibleItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSpectrumDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveSpectrumDlg = new System.Windows.Forms.SaveFileDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDlg = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDlg = new System.Windows.Forms.PrintPreviewDialog();
            this.colourDlg = new System.Windows.Forms.ColorDialog();
            this.treeView = new MultiSelectTreeView( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.ribbon ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.applicationMenu ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.applicationMenuRightPanePopupMenu1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.manipulationTabPage ) ).BeginInit();
            this.manipulationTabPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.operationsGroup ) ).BeginInit();
            this.operationsGroup.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.arithmetricValueBox ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.startBox ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.endBox ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.graphTabPage ) ).BeginInit();
            this.graphTabPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.zoomGroup ) ).BeginInit();
            this.zoomGroup.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.formatGroup ) ).BeginInit();
            this.formatGroup.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.yAxisGroup ) ).BeginInit();
            this.yAxisGroup.SuspendLayout();
            this.splitter.Panel1.SuspendLayout();
            this.splitter.Panel2.SuspendLayout();
            this.splitter.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.graphCtrl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.cursor1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.cursor2 ) ).BeginInit();
            this.treeMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonAccessibleDescription = null;
            this.ribbon.ApplicationButtonAccessibleName = null;
            this.ribbon.ApplicationButtonAnimationEnabled = false;
            this.ribbon.ApplicationButtonImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ((System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ApplicationSmall ) ) ) } );
            this.ribbon.ApplicationButtonPopup = this.applicationMenu;
            this.ribbon.ApplicationButtonStyle = Elegant.Ui.RibbonApplicationButtonStyle.EncircledLogo;
            this.ribbon.CurrentTabPage = this.manipulationTabPage;
            this.ribbon.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbon.HelpButtonAccessibleDescription = null;
            this.ribbon.HelpButtonAccessibleName = null;
            this.ribbon.HelpButtonImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.HelpSmall ) ) ) } );
            this.ribbon.HelpButtonVisible = true;
            this.ribbon.Id = "9fbd985c-0726-4a6d-b6e6-594cca09d3ff";
            this.ribbon.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ApplicationLarge ) ) ) } );
            this.ribbon.Location = new System.Drawing.Point( 0, 0 );
            this.ribbon.MinimizeButtonAccessibleDescription = null;
            this.ribbon.MinimizeButtonAccessibleName = null;
            this.ribbon.Name = "ribbon";
            this.ribbon.QuickAccessToolbarControls.AddRange( new Elegant.Ui.IControl[] {
            this.openButton,
            this.saveAsButton,
            this.showAllButton,
            this.showCursorsButton} );
            this.ribbon.QuickAccessToolbarPlacementMode = Elegant.Ui.QuickAccessToolbarPlacementMode.Custom;
            this.ribbon.Size = new System.Drawing.Size( 1049, 153 );
            this.ribbon.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ApplicationSmall ) ) ) } );
            this.ribbon.TabIndex = 0;
            this.ribbon.TabPages.AddRange( new Elegant.Ui.RibbonTabPage[] {
            this.manipulationTabPage,
            this.graphTabPage} );
            this.ribbon.Text = "Spectrum Viewer";
            this.ribbon.HelpButtonClick += new System.EventHandler( this.OnHelpButton );
            // 
            // applicationMenu
            // 
            this.applicationMenu.ContentMinimumHeight = 0;
            this.applicationMenu.ExitButtonAccessibleDescription = null;
            this.applicationMenu.ExitButtonAccessibleName = null;
            this.applicationMenu.ExitButtonCommandName = null;
            this.applicationMenu.ExitButtonImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ExitSmall ) ) ) } );
            this.applicationMenu.ExitButtonScreenTip.Caption = "Exit";
            this.applicationMenu.ExitButtonScreenTip.Text = "Close the spectrum viewer";
            this.applicationMenu.Items.AddRange( new System.Windows.Forms.Control[] {
            this.openButton,
            this.saveButton,
            this.saveAsButton,
            this.saveBatchButton,
            this.separator1,
            this.printMenuButton,
            this.separator3,
            this.closeButton,
            this.closeAllButton,
            this.separator2,
            this.aboutButton} );
            this.applicationMenu.OptionsButtonAccessibleDescription = null;
            this.applicationMenu.OptionsButtonAccessibleName = null;
            this.applicationMenu.OptionsButtonCommandName = null;
            this.applicationMenu.OptionsButtonVisible = false;
            this.applicationMenu.PlacementMode = Elegant.Ui.PopupPlacementMode.BottomStretch;
            this.applicationMenu.Size = new System.Drawing.Size( 100, 100 );
            this.applicationMenu.ExitButtonClick += new System.EventHandler( this.OnExitButton );
            // 
            // openButton
            // 
            this.openButton.CommandName = "OpenSpectrum";
            this.openButton.Id = "d2a3773b-d6c3-476c-962e-2a0868e9ce50";
            this.openButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.OpenLarge ) ) ) } );
            this.openButton.Location = new System.Drawing.Point( 0, 0 );
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size( 149, 38 );
            this.openButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.OpenSmall ) ) } );
            this.openButton.TabIndex = 3;
            this.openButton.Text = "Open";
            // 
            // saveButton
            // 
            this.saveButton.CommandName = "SaveSpectrum";
            this.saveButton.Id = "58b52de7-554b-4dfd-838c-83daa45a935e";
            this.saveButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SaveLarge ) ) ) } );
            this.saveButton.Location = new System.Drawing.Point( 0, 38 );
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size( 149, 38 );
            this.saveButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SaveSmall ) ) } );
            this.saveButton.TabIndex = 18;
            this.saveButton.Text = "Save";
            // 
            // saveAsButton
            // 
            this.saveAsButton.CommandName = "SaveSpectrumAs";
            this.saveAsButton.Id = "8df7aaad-a376-4995-a478-2c06930d34d9";
            this.saveAsButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SaveAsLarge ) ) ) } );
            this.saveAsButton.Location = new System.Drawing.Point( 0, 76 );
            this.saveAsButton.Name = "saveAsButton";
            this.saveAsButton.ScreenTip.Caption = "Save As";
            this.saveAsButton.ScreenTip.Text = "Save the selected spectrum to file.";
            this.saveAsButton.Size = new System.Drawing.Size( 149, 38 );
            this.saveAsButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SaveAsSmall ) ) } );
            this.saveAsButton.TabIndex = 10;
            this.saveAsButton.Text = "Save As";
            // 
            // saveBatchButton
            // 
            this.saveBatchButton.CommandName = "SaveSpectrumBatch";
            this.saveBatchButton.Id = "8df7aaad-a376-4995-a478-2c06930d34da";
            this.saveBatchButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SaveBatchLarge ) ) ) } );
            this.saveBatchButton.Location = new System.Drawing.Point( 0, 76 );
            this.saveBatchButton.Name = "saveBatchButton";
            this.saveBatchButton.ScreenTip.Caption = "Save Batch";
            this.saveBatchButton.ScreenTip.Text = "Save the selected spectrum(s) to file.";
            this.saveBatchButton.Size = new System.Drawing.Size( 149, 38 );
            this.saveBatchButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SaveBatchSmall ) ) } );
            this.saveBatchButton.TabIndex = 10;
            this.saveBatchButton.Text = "Save Batch";
            // 
            // separator1
            // 
            this.separator1.Id = "ad21ae02-f172-419f-b84e-45d405c1bfca";
            this.separator1.Location = new System.Drawing.Point( 0, 114 );
            this.separator1.Name = "separator1";
            this.separator1.Orientation = Elegant.Ui.SeparatorOrientation.Horizontal;
            this.separator1.Size = new System.Drawing.Size( 149, 5 );
            this.separator1.TabIndex = 5;
            this.separator1.Text = "separator1";
            // 
            // printMenuButton
            // 
            this.printMenuButton.Id = "888f6575-5257-4bd3-8d7f-2cf34f6fa209";
            this.printMenuButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PrintLarge ) ) ) } );
            this.printMenuButton.Location = new System.Drawing.Point( 0, 119 );
            this.printMenuButton.Name = "printMenuButton";
            this.printMenuButton.Popup = this.applicationMenuRightPanePopupMenu1;
            this.printMenuButton.Size = new System.Drawing.Size( 149, 34 );
            this.printMenuButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PrintSmall ) ) } );
            this.printMenuButton.TabIndex = 16;
            this.printMenuButton.Text = "Print";
            this.printMenuButton.TogglePopupByClickWhenOpen = false;
            // 
            // applicationMenuRightPanePopupMenu1
            // 
            this.applicationMenuRightPanePopupMenu1.Items.AddRange( new System.Windows.Forms.Control[] {
            this.printButton,
            this.printPreviewButton,
            this.pageSetupButton} );
            this.applicationMenuRightPanePopupMenu1.PlacementMode = Elegant.Ui.PopupPlacementMode.RightStretch;
            this.applicationMenuRightPanePopupMenu1.Size = new System.Drawing.Size( 100, 100 );
            // 
            // printButton
            // 
            this.printButton.CommandName = "Print";
            this.printButton.Id = "e3a79b0f-42f0-4095-80cc-2af0e52d2436";
            this.printButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PrintLarge ) ) ) } );
            this.printButton.Location = new System.Drawing.Point( 2, 2 );
            this.printButton.Name = "printButton";
            this.printButton.ScreenTip.Caption = "Print";
            this.printButton.ScreenTip.Text = "Print the spectrum graph.";
            this.printButton.Size = new System.Drawing.Size( 296, 38 );
            this.printButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PrintSmall ) ) } );
            this.printButton.TabIndex = 3;
            this.printButton.Text = "Print";
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.CommandName = "PrintPreview";
            this.printPreviewButton.Id = "15f2503e-77d1-4bd5-9e7c-26b40c715d1f";
            this.printPreviewButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PrintPreviewLarge ) ) ) } );
            this.printPreviewButton.Location = new System.Drawing.Point( 2, 40 );
            this.printPreviewButton.Name = "printPreviewButton";
            this.printPreviewButton.ScreenTip.Caption = "Print Preview";
            this.printPreviewButton.ScreenTip.Text = "View a preview of the printout.";
            this.printPreviewButton.Size = new System.Drawing.Size( 296, 38 );
            this.printPreviewButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PrintPreviewSmall ) ) ) } );
            this.printPreviewButton.TabIndex = 4;
            this.printPreviewButton.Text = "Print Preview";
            // 
            // pageSetupButton
            // 
            this.pageSetupButton.CommandName = "PageSetup";
            this.pageSetupButton.Id = "998fb336-41aa-46d6-9430-c223b57762a8";
            this.pageSetupButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PageSetupLarge ) ) ) } );
            this.pageSetupButton.Location = new System.Drawing.Point( 2, 78 );
            this.pageSetupButton.Name = "pageSetupButton";
            this.pageSetupButton.ScreenTip.Caption = "Page Setup";
            this.pageSetupButton.ScreenTip.Text = "Configure the page settings.";
            this.pageSetupButton.Size = new System.Drawing.Size( 296, 38 );
            this.pageSetupButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PageSetupSmall ) ) ) } );
            this.pageSetupButton.TabIndex = 6;
            this.pageSetupButton.Text = "Page Setup";
            // 
            // separator3
            // 
            this.separator3.Id = "217afdaa-e071-4f24-8cca-0616f1a063e7";
            this.separator3.Location = new System.Drawing.Point( 0, 153 );
            this.separator3.Name = "separator3";
            this.separator3.Orientation = Elegant.Ui.SeparatorOrientation.Horizontal;
            this.separator3.Size = new System.Drawing.Size( 149, 5 );
            this.separator3.TabIndex = 17;
            this.separator3.Text = "separator3";
            // 
            // closeButton
            // 
            this.closeButton.CommandName = "Close";
            this.closeButton.Id = "c3782eb6-606f-4b94-b4fe-0cc2b5d7d2a0";
            this.closeButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.CloseFileLarge ) ) ) } );
            this.closeButton.Location = new System.Drawing.Point( 0, 158 );
            this.closeButton.Name = "closeButton";
            this.closeButton.ScreenTip.Caption = "Close";
            this.closeButton.ScreenTip.Text = "Close all selected spectra.";
            this.closeButton.Size = new System.Drawing.Size( 149, 38 );
            this.closeButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.CloseFileSmall ) ) ) } );
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "Close";
            // 
            // closeAllButton
            // 
            this.closeAllButton.CommandName = "CloseAll";
            this.closeAllButton.Id = "dba494fa-75a6-452a-9c24-17ddd9a04d5a";
            this.closeAllButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal",(System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.CloseAllLarge ) ) } );
            this.closeAllButton.Location = new System.Drawing.Point( 0, 196 );
            this.closeAllButton.Name = "closeAllButton";
            this.closeAllButton.ScreenTip.Caption = "Close All";
            this.closeAllButton.ScreenTip.Text = "Close all spectra.";
            this.closeAllButton.Size = new System.Drawing.Size( 149, 38 );
            this.closeAllButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.CloseAllSmall ) ) } );
            this.closeAllButton.TabIndex = 8;
            this.closeAllButton.Text = "Close All";
            // 
            // separator2
            // 
            this.separator2.Id = "52a0e190-9f4f-4067-95c5-55ad6dcdfcea";
            this.separator2.Location = new System.Drawing.Point( 0, 234 );
            this.separator2.Name = "separator2";
            this.separator2.Orientation = Elegant.Ui.SeparatorOrientation.Horizontal;
            this.separator2.Size = new System.Drawing.Size( 149, 5 );
            this.separator2.TabIndex = 12;
            this.separator2.Text = "separator2";
            // 
            // aboutButton
            // 
            this.aboutButton.CommandName = "About";
            this.aboutButton.Id = "d93ce4f2-19f4-40b0-9d24-22e3266523a8";
            this.aboutButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.AboutLarge ) ) ) } );
            this.aboutButton.Location = new System.Drawing.Point( 0, 239 );
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.ScreenTip.Caption = "About";
            this.aboutButton.ScreenTip.Text = "Display version information.";
            this.aboutButton.Size = new System.Drawing.Size( 149, 38 );
            this.aboutButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.AboutSmall ) ) ) } );
            this.aboutButton.TabIndex = 14;
            this.aboutButton.Text = "About";
            // 
            // manipulationTabPage
            // 
            this.manipulationTabPage.Controls.Add( this.operationsGroup );
            this.manipulationTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manipulationTabPage.Id = "8a7f9168-2781-4775-b73f-b8af77270e6f";
            this.manipulationTabPage.KeyTip = null;
            this.manipulationTabPage.Location = new System.Drawing.Point( 0, 0 );
            this.manipulationTabPage.Name = "manipulationTabPage";
            this.manipulationTabPage.Size = new System.Drawing.Size( 1049, 101 );
            this.manipulationTabPage.TabIndex = 0;
            this.manipulationTabPage.Text = "Manipulation";
            // 
            // operationsGroup
            // 
            this.operationsGroup.Controls.Add( this.arithmeticButton );
            this.operationsGroup.Controls.Add( this.arithmetricOperationBox );
            this.operationsGroup.Controls.Add( this.arithmetricValueBox );
            this.operationsGroup.Controls.Add( this.spectralAdditionButton );
            this.operationsGroup.Controls.Add( this.spectralSubtractionButton );
            this.operationsGroup.Controls.Add( this.separator6 );
            this.operationsGroup.Controls.Add( this.spectralWipeButton );
            this.operationsGroup.Controls.Add( this.averageButton );
            this.operationsGroup.Controls.Add( this.convertButton );
            this.operationsGroup.Controls.Add( this.expandButton );
            this.operationsGroup.Controls.Add( this.cropButton );
            this.operationsGroup.Controls.Add( this.peakPositionbutton );
            this.operationsGroup.Controls.Add( this.startBox );
            this.operationsGroup.Controls.Add( this.endBox );
            this.operationsGroup.Controls.Add( this.resetButton );
            this.operationsGroup.Controls.Add( this.separator4 );
            this.operationsGroup.Controls.Add( this.baselineCorrectionButton );
            this.operationsGroup.Controls.Add( this.baselineSettingsButton );
            this.operationsGroup.Controls.Add( this.baselineAddBandButton );
            this.operationsGroup.Controls.Add( this.baselineClearButton );
            this.operationsGroup.Controls.Add( this.separator5 );
            this.operationsGroup.Controls.Add( this.xAxisShiftButton );
            this.operationsGroup.Controls.Add( this.xAxisScaleButton );
            this.operationsGroup.Controls.Add( this.xAxisStretchButton );
            this.operationsGroup.Controls.Add( this.separator7 );
            this.operationsGroup.Controls.Add( this.undoButton );
            this.operationsGroup.DialogLauncherButtonVisible = false;
            this.operationsGroup.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.operationsGroup.Id = "1992f96c-567d-4d57-b38f-12f02aa42e10";
            this.operationsGroup.Location = new System.Drawing.Point( 4, 3 );
            this.operationsGroup.Name = "operationsGroup";
            this.operationsGroup.Size = new System.Drawing.Size( 1013, 94 );
            this.operationsGroup.TabIndex = 0;
            this.operationsGroup.Text = "Operations";
            // 
            // arithmeticButton
            // 
            this.arithmeticButton.CommandName = "Arithmetic";
            this.arithmeticButton.Id = "5f656ef8-3b3c-4822-9157-23b94ada9e66";
            this.arithmeticButton.InformativenessMinimumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:LargeImageWithText";
            this.arithmeticButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ArithmeticLarge ) ) ) } );
            this.arithmeticButton.Location = new System.Drawing.Point( 4, 2 );
            this.arithmeticButton.Name = "arithmeticButton";
            this.arithmeticButton.ScreenTip.Caption = "Arithmetic";
            this.arithmeticButton.ScreenTip.Text = "Add, subtract, multiply or divide the selected spectra by a constant.";
            this.arithmeticButton.Size = new System.Drawing.Size( 60, 72 );
            this.arithmeticButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ArithmeticSmall ) ) ) } );
            this.arithmeticButton.TabIndex = 0;
            this.arithmeticButton.Text = "Arithmetic";
            // 
            // arithmetricOperationBox
            // 
            this.arithmetricOperationBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.arithmetricOperationBox.DroppedDown = false;
            this.arithmetricOperationBox.Editable = false;
            this.arithmetricOperationBox.FormatInfo = null;
            this.arithmetricOperationBox.FormatString = "";
            this.arithmetricOperationBox.FormattingEnabled = false;
            this.arithmetricOperationBox.Id = "c2714f7f-30ce-4b59-9f35-328db6f486c2";
            this.arithmetricOperationBox.Items.AddRange( new object[] {
            "Add",
            "Subtract",
            "Multiply",
            "Divide"} );
            this.arithmetricOperationBox.Location = new System.Drawing.Point( 68, 2 );
            this.arithmetricOperationBox.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
            this.arithmetricOperationBox.Name = "arithmetricOperationBox";
            this.arithmetricOperationBox.ScreenTip.Caption = "Arithmetric Operation";
            this.arithmetricOperationBox.ScreenTip.Text = "Choose the operation to be applied when the arithmetic button is clicked";
            this.arithmetricOperationBox.Size = new System.Drawing.Size( 85, 24 );
            this.arithmetricOperationBox.Sorted = false;
            this.arithmetricOperationBox.TabIndex = 1;
            this.arithmetricOperationBox.TextEditorWidth = 66;
            // 
            // arithmetricValueBox
            // 
            this.arithmetricValueBox.BannerTextStyle = System.Drawing.FontStyle.Regular;
            this.arithmetricValueBox.DecimalPlaces = 2;
            this.arithmetricValueBox.EditorImage = null;
            this.arithmetricValueBox.Id = "40895b07-238a-4ef0-af2b-4c5bb4c51f2d";
            this.arithmetricValueBox.Location = new System.Drawing.Point( 68, 29 );
            this.arithmetricValueBox.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
            this.arithmetricValueBox.Maximum = new decimal( new int[] {
            1000000,
            0,
            0,
            0} );
            this.arithmetricValueBox.Minimum = new decimal( new int[] {
            1000000,
            0,
            0,
            -2147483648} );
            this.arithmetricValueBox.Name = "arithmetricValueBox";
            this.arithmetricValueBox.ScreenTip.Caption = "Constant Value";
            this.arithmetricValueBox.ScreenTip.Text = "Enter the constant value to be combined with the selected spectra when the arithm" +
    "etic button is clicked.";
            this.arithmetricValueBox.Size = new System.Drawing.Size( 85, 24 );
            this.arithmetricValueBox.TabIndex = 2;
            this.arithmetricValueBox.TextEditorWidth = 62;
            // 
            // spectralAdditionButton
            // 
            this.spectralAdditionButton.CommandName = "SpectralAddition";
            this.spectralAdditionButton.DescriptionText = "";
            this.spectralAdditionButton.Id = "411414f1-0b74-406f-bd91-3e5a6a1b7a77";
            this.spectralAdditionButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SpectralAdditionLarge ) ) ) } );
            this.spectralAdditionButton.Location = new System.Drawing.Point( 157, 2 );
            this.spectralAdditionButton.Name = "spectralAdditionButton";
            this.spectralAdditionButton.ScreenTip.Caption = "Spectral Addition";
            this.spectralAdditionButton.ScreenTip.Text = "Add a spectrum to the selected spectra.";
            this.spectralAdditionButton.Size = new System.Drawing.Size( 50, 72 );
            this.spectralAdditionButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SpectralAdditionSmall ) ) ) } );
            this.spectralAdditionButton.TabIndex = 3;
            this.spectralAdditionButton.Text = "Spectral Addition";
            // 
            // spectralSubtractionButton
            // 
            this.spectralSubtractionButton.CommandName = "SpectralSubtraction";
            this.spectralSubtractionButton.Id = "68e55053-52b7-435b-9c53-c8a0f7cab21e";
            this.spectralSubtractionButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SpectralSubtractionLarge ) ) ) } );
            this.spectralSubtractionButton.Location = new System.Drawing.Point( 209, 2 );
            this.spectralSubtractionButton.Name = "spectralSubtractionButton";
            this.spectralSubtractionButton.ScreenTip.Caption = "Spectral Subtraction";
            this.spectralSubtractionButton.ScreenTip.Text = "Subtract a spectrum from the selected spectra.";
            this.spectralSubtractionButton.Size = new System.Drawing.Size( 65, 72 );
            this.spectralSubtractionButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SpectralAdditionSmall ) ) ) } );
            this.spectralSubtractionButton.TabIndex = 4;
            this.spectralSubtractionButton.Text = "Spectral Subtraction";
            // 
            // separator6
            // 
            this.separator6.Id = "1ebf0d53-4dcc-4928-81a5-bc2edc829cca";
            this.separator6.Location = new System.Drawing.Point( 278, 7 );
            this.separator6.Name = "separator6";
            this.separator6.Size = new System.Drawing.Size( 2, 60 );
            this.separator6.TabIndex = 21;
            this.separator6.Text = "separator6";
            // 
            // spectralWipeButton
            // 
            this.spectralWipeButton.CommandName = "SpectralWipe";
            this.spectralWipeButton.Id = "9a5673f7-8de8-44d4-974e-320f62ce61cb";
            this.spectralWipeButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SpectralWipeLarge ) ) ) } );
            this.spectralWipeButton.Location = new System.Drawing.Point( 284, 2 );
            this.spectralWipeButton.Name = "spectralWipeButton";
            this.spectralWipeButton.ScreenTip.Caption = "Spectral Wipe";
            this.spectralWipeButton.ScreenTip.Text = "Clear the selected spectra in the area between the cursors";
            this.spectralWipeButton.Size = new System.Drawing.Size( 46, 72 );
            this.spectralWipeButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SpectralWipeSmall ) ) ) } );
            this.spectralWipeButton.TabIndex = 5;
            this.spectralWipeButton.Text = "Spectral Wipe";
            // 
            // averageButton
            // 
            this.averageButton.CommandName = "Average";
            this.averageButton.Id = "95bcb063-8a1e-405b-9b12-a6fb4dceb491";
            this.averageButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.AverageLarge ) ) ) } );
            this.averageButton.Location = new System.Drawing.Point( 332, 2 );
            this.averageButton.Name = "averageButton";
            this.averageButton.ScreenTip.Caption = "Average";
            this.averageButton.ScreenTip.Text = "Add a new spectrum containing the average of the selected spectra.";
            this.averageButton.Size = new System.Drawing.Size( 47, 72 );
            this.averageButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.AverageSmall ) ) ) } );
            this.averageButton.TabIndex = 6;
            this.averageButton.Text = "Average";
            // 
            // convertButton
            // 
            this.convertButton.CommandName = "Convert";
            this.convertButton.Id = "251c8a8d-9245-48f3-87d6-7693baf27147";
            this.convertButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ConvertLarge ) ) ) } );
            this.convertButton.Location = new System.Drawing.Point( 381, 2 );
            this.convertButton.Name = "convertButton";
            this.convertButton.ScreenTip.Caption = "Convert";
            this.convertButton.ScreenTip.Text = "Convert the spectra between absorbance and transmission";
            this.convertButton.Size = new System.Drawing.Size( 46, 72 );
            this.convertButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ConvertSmall ) ) ) } );
            this.convertButton.TabIndex = 7;
            this.convertButton.Text = "Convert";
            // 
            // expandButton
            // 
            this.expandButton.CommandName = "Expand";
            this.expandButton.Id = "164bf43e-e094-4ebd-9ba1-8ebef1c2403e";
            this.expandButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ExpandLarge ) ) ) } );
            this.expandButton.Location = new System.Drawing.Point( 429, 2 );
            this.expandButton.Name = "expandButton";
            this.expandButton.ScreenTip.Caption = "Expand";
            this.expandButton.ScreenTip.Text = "Expand the range of the selected spectra.";
            this.expandButton.Size = new System.Drawing.Size( 42, 72 );
            this.expandButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ExpandSmall ) ) ) } );
            this.expandButton.TabIndex = 9;
            this.expandButton.Text = "Expand";
            // 
            // cropButton
            // 
            this.cropButton.CommandName = "Crop";
            this.cropButton.Id = "a2848721-c790-46e5-851f-d220fbec8496";
            this.cropButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.CropLarge ) ) ) } );
            this.cropButton.Location = new System.Drawing.Point( 473, 2 );
            this.cropButton.Name = "cropButton";
            this.cropButton.Size = new System.Drawing.Size( 42, 72 );
            this.cropButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.CropSmall ) ) ) } );
            this.cropButton.TabIndex = 8;
            this.cropButton.Text = "Crop";
            // 
            // peakPositionbutton
            // 
            this.peakPositionbutton.CommandName = "PeakPosition";
            this.peakPositionbutton.Id = "405f6b2a-d0fb-49e8-a250-982c07760ec2";
            this.peakPositionbutton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PeakPositionLarge ) ) ) } );
            this.peakPositionbutton.Location = new System.Drawing.Point( 517, 2 );
            this.peakPositionbutton.Name = "peakPositionbutton";
            this.peakPositionbutton.ScreenTip.Caption = "Peak Position";
            this.peakPositionbutton.ScreenTip.Text = "Find the position of a peak given its expected value.";
            this.peakPositionbutton.Size = new System.Drawing.Size( 47, 72 );
            this.peakPositionbutton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PeakPositionSmall ) ) ) } );
            this.peakPositionbutton.TabIndex = 22;
            this.peakPositionbutton.Text = "Peak Position";
            // 
            // startBox
            // 
            this.startBox.BannerTextStyle = System.Drawing.FontStyle.Regular;
            this.startBox.DecimalPlaces = 3;
            this.startBox.EditorImage = null;
            this.startBox.Id = "3c9d8dfb-d82a-45ee-9176-a5b6a2e978cb";
            this.startBox.LabelAreaWidthTemplate = "Start:";
            this.startBox.LabelText = "Start:";
            this.startBox.Location = new System.Drawing.Point( 568, 5 );
            this.startBox.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
            this.startBox.Maximum = new decimal( new int[] {
            1000000,
            0,
            0,
            0} );
            this.startBox.Name = "startBox";
            this.startBox.ScreenTip.Caption = "Start";
            this.startBox.ScreenTip.Text = "The start of the range to which to expand the selected spectra.";
            this.startBox.Size = new System.Drawing.Size( 103, 24 );
            this.startBox.TabIndex = 9;
            this.startBox.TextEditorWidth = 50;
            this.startBox.ValueChanged += new System.EventHandler( this.OnStartValueChanged );
            // 
            // endBox
            // 
            this.endBox.BannerTextStyle = System.Drawing.FontStyle.Regular;
            this.endBox.DecimalPlaces = 3;
            this.endBox.EditorImage = null;
            this.endBox.Id = "c6225bbd-06c8-4305-bde9-5e57af5f28cd";
            this.endBox.LabelAreaWidthTemplate = "Start:";
            this.endBox.LabelText = "End:";
            this.endBox.Location = new System.Drawing.Point( 568, 32 );
            this.endBox.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
            this.endBox.Maximum = new decimal( new int[] {
            1000000,
            0,
            0,
            0} );
            this.endBox.Name = "endBox";
            this.endBox.ScreenTip.Caption = "End";
            this.endBox.ScreenTip.Text = "The end of the range to which to expand the selected spectra.";
            this.endBox.Size = new System.Drawing.Size( 103, 24 );
            this.endBox.TabIndex = 10;
            this.endBox.TextEditorWidth = 50;
            this.endBox.Value = new decimal( new int[] {
            4000,
            0,
            0,
            0} );
            this.endBox.ValueChanged += new System.EventHandler( this.OnEndValueChanged );
            // 
            // resetButton
            // 
            this.resetButton.CommandName = "ResetRange";
            this.resetButton.DescriptionText = "Reset start / end range";
            this.resetButton.Id = "07ac7856-b3f0-4fa5-9047-d22bad1e346a";
            this.resetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resetButton.InformativenessFixedLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:LargeImageWithText";
            this.resetButton.InformativenessMinimumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:SmallImageWithText";
            this.resetButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ResetLarge ) ) } );
            this.resetButton.Location = new System.Drawing.Point( 675, 2 );
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size( 42, 72 );
            this.resetButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ResetSmall ) ) } );
            this.resetButton.TabIndex = 23;
            this.resetButton.Text = "Reset";
            this.resetButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // separator4
            // 
            this.separator4.Id = "a6a1a2d5-8ab2-4e20-9598-87ed11468782";
            this.separator4.Location = new System.Drawing.Point( 721, 7 );
            this.separator4.Name = "separator4";
            this.separator4.Size = new System.Drawing.Size( 2, 60 );
            this.separator4.TabIndex = 15;
            this.separator4.Text = "separator4";
            // 
            // baselineCorrectionButton
            // 
            this.baselineCorrectionButton.CommandName = "BaselineCorrect";
            this.baselineCorrectionButton.Id = "b1213ded-6d47-4329-b9af-e01f4e73eb2d";
            this.baselineCorrectionButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.BaselineCorrectLarge ) ) ) } );
            this.baselineCorrectionButton.Location = new System.Drawing.Point( 727, 2 );
            this.baselineCorrectionButton.Name = "baselineCorrectionButton";
            this.baselineCorrectionButton.ScreenTip.Caption = "Baseline Correction";
            this.baselineCorrectionButton.ScreenTip.Text = "Baseline correct the selected spectra with the current settings.";
            this.baselineCorrectionButton.Size = new System.Drawing.Size( 60, 72 );
            this.baselineCorrectionButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.BaselineCorrectSmall ) ) ) } );
            this.baselineCorrectionButton.TabIndex = 11;
            this.baselineCorrectionButton.Text = "Baseline Correction";
            // 
            // baselineSettingsButton
            // 
            this.baselineSettingsButton.CommandName = "BaselineSettings";
            this.baselineSettingsButton.Id = "0faddffe-3a52-4b3f-bbe2-14e5be61a76d";
            this.baselineSettingsButton.InformativenessMaximumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:SmallImageWithText";
            this.baselineSettingsButton.Location = new System.Drawing.Point( 789, 2 );
            this.baselineSettingsButton.Name = "baselineSettingsButton";
            this.baselineSettingsButton.ScreenTip.Caption = "Baseline Settings";
            this.baselineSettingsButton.ScreenTip.Text = "Review and modify the settings for baseline correction.";
            this.baselineSettingsButton.Size = new System.Drawing.Size( 113, 24 );
            this.baselineSettingsButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.BaselineSettingsSmall ) ) ) } );
            this.baselineSettingsButton.TabIndex = 12;
            this.baselineSettingsButton.Text = "Baseline Settings";
            // 
            // baselineAddBandButton
            // 
            this.baselineAddBandButton.CommandName = "BaselineAddBand";
            this.baselineAddBandButton.Id = "2f88a102-1640-4dd7-838a-ce1ff687265c";
            this.baselineAddBandButton.InformativenessMaximumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:SmallImageWithText";
            this.baselineAddBandButton.Location = new System.Drawing.Point( 789, 26 );
            this.baselineAddBandButton.Name = "baselineAddBandButton";
            this.baselineAddBandButton.ScreenTip.Caption = "Add Band";
            this.baselineAddBandButton.ScreenTip.Text = "Add a band to the baseline correction.";
            this.baselineAddBandButton.Size = new System.Drawing.Size( 77, 24 );
            this.baselineAddBandButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.BaselineAddBandSmall ) ) ) } );
            this.baselineAddBandButton.TabIndex = 13;
            this.baselineAddBandButton.Text = "Add Band";
            // 
            // baselineClearButton
            // 
            this.baselineClearButton.CommandName = "BaselineClear";
            this.baselineClearButton.Id = "56ed5205-18be-4301-be0f-c68fcb35c748";
            this.baselineClearButton.InformativenessMaximumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:SmallImageWithText";
            this.baselineClearButton.Location = new System.Drawing.Point( 789, 50 );
            this.baselineClearButton.Name = "baselineClearButton";
            this.baselineClearButton.ScreenTip.Caption = "Clear Bands";
            this.baselineClearButton.ScreenTip.Text = "Clear the baseline bands.";
            this.baselineClearButton.Size = new System.Drawing.Size( 87, 24 );
            this.baselineClearButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.BaselineClearBandsSmall ) ) ) } );
            this.baselineClearButton.TabIndex = 14;
            this.baselineClearButton.Text = "Clear Bands";
            // 
            // separator5
            // 
            this.separator5.Id = "d2ccd489-7b1f-4212-8331-afa7b4e39dfb";
            this.separator5.Location = new System.Drawing.Point( 906, 7 );
            this.separator5.Name = "separator5";
            this.separator5.Size = new System.Drawing.Size( 2, 60 );
            this.separator5.TabIndex = 17;
            this.separator5.Text = "separator5";
            // 
            // xAxisShiftButton
            // 
            this.xAxisShiftButton.CommandName = "XAxisShift";
            this.xAxisShiftButton.Id = "b145c613-9fbc-485d-b7a6-f53fcbb81f73";
            this.xAxisShiftButton.InformativenessMaximumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:SmallImageWithText";
            this.xAxisShiftButton.Location = new System.Drawing.Point( 912, 2 );
            this.xAxisShiftButton.Name = "xAxisShiftButton";
            this.xAxisShiftButton.Size = new System.Drawing.Size( 83, 24 );
            this.xAxisShiftButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.XAxisShiftSmall ) ) ) } );
            this.xAxisShiftButton.TabIndex = 18;
            this.xAxisShiftButton.Text = "X-axis Shift";
            // 
            // xAxisScaleButton
            // 
            this.xAxisScaleButton.CommandName = "XAxisScale";
            this.xAxisScaleButton.Id = "81b13ad7-e921-4f63-aeba-3fbefceee801";
            this.xAxisScaleButton.InformativenessMaximumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:SmallImageWithText";
            this.xAxisScaleButton.Location = new System.Drawing.Point( 912, 26 );
            this.xAxisScaleButton.Name = "xAxisScaleButton";
            this.xAxisScaleButton.Size = new System.Drawing.Size( 86, 24 );
            this.xAxisScaleButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.XAxisScaleSmall ) ) ) } );
            this.xAxisScaleButton.TabIndex = 19;
            this.xAxisScaleButton.Text = "X-axis Scale";
            // 
            // xAxisStretchButton
            // 
            this.xAxisStretchButton.CommandName = "XAxisStretch";
            this.xAxisStretchButton.Id = "d91287fb-b8e9-4075-a9a5-4e9ebea5da82";
            this.xAxisStretchButton.InformativenessMaximumLevel = "Elegant.Ui.RibbonGroupButtonInformativenessLevel:SmallImageWithText";
            this.xAxisStretchButton.Location = new System.Drawing.Point( 912, 50 );
            this.xAxisStretchButton.Name = "xAxisStretchButton";
            this.xAxisStretchButton.Size = new System.Drawing.Size( 96, 24 );
            this.xAxisStretchButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.XAxisStretchSmall ) ) ) } );
            this.xAxisStretchButton.TabIndex = 20;
            this.xAxisStretchButton.Text = "X-axis Stretch";
            // 
            // undoButton
            // 
            this.undoButton.CommandName = "Undo";
            this.undoButton.Id = "53d89a8f-d0c5-4e27-a8cd-bf0543eaa329";
            this.undoButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.UndoLarge ) ) ) } );
            this.undoButton.Location = new System.Drawing.Point( 4, 2 );
            this.undoButton.Name = "undoButton";
            this.undoButton.ScreenTip.Caption = "Undo";
            this.undoButton.ScreenTip.Text = "Undo the last operation.";
            this.undoButton.Size = new System.Drawing.Size( 50, 0 );
            this.undoButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.UndoSmall ) ) ) } );
            this.undoButton.Text = "Undo";
            this.undoButton.TabIndex = 0;
            // 
            // showAllButton
            // 
            this.showAllButton.CommandName = "ShowAll";
            this.showAllButton.Id = "53d89a8f-d0c5-4e27-a8cd-bf0543eaa328";
            this.showAllButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ShowAllLarge ) ) ) } );
            this.showAllButton.Location = new System.Drawing.Point( 4, 2 );
            this.showAllButton.Name = "showAllButton";
            this.showAllButton.ScreenTip.Caption = "Show All";
            this.showAllButton.ScreenTip.Text = "Zoom out to show all the spectral data.";
            this.showAllButton.Size = new System.Drawing.Size( 50, 0 );
            this.showAllButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ShowAllSmall ) ) ) } );
            this.showAllButton.Text = "Show All";
            this.showAllButton.TabIndex = 0;
            // 
            // showCursorsButton
            // 
            this.showCursorsButton.CommandName = "ShowCursors";
            this.showCursorsButton.Id = "251c5bb7-2d7e-4010-8b0e-0e92c947c8f7";
            this.showCursorsButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ShowCursorLarge ) ) ) } );
            this.showCursorsButton.Location = new System.Drawing.Point( 92, 2 );
            this.showCursorsButton.Name = "showCursorsButton";
            this.showCursorsButton.ScreenTip.Caption = "Show Cursors";
            this.showCursorsButton.ScreenTip.Text = "Shows or hides the cursors";
            this.showCursorsButton.Size = new System.Drawing.Size( 74, 0 );
            this.showCursorsButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.ShowCursorSmall ) ) ) } );
            this.showCursorsButton.Text = "Show Cursors";
            this.showCursorsButton.TabIndex = 1;
            // 
            // graphTabPage
            // 
            this.graphTabPage.Controls.Add( this.zoomGroup );
            this.graphTabPage.Controls.Add( this.formatGroup );
            this.graphTabPage.Controls.Add( this.yAxisGroup );
            this.graphTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphTabPage.Id = "139e8c02-2d69-4921-a390-406a5c20696d";
            this.graphTabPage.KeyTip = null;
            this.graphTabPage.Location = new System.Drawing.Point( 0, 0 );
            this.graphTabPage.Name = "graphTabPage";
            this.graphTabPage.Size = new System.Drawing.Size( 792, 101 );
            this.graphTabPage.TabIndex = 0;
            this.graphTabPage.Text = "Spectral Plot";
            // 
            // zoomGroup
            // 
            this.zoomGroup.Controls.Add( this.showAllButton );
            this.zoomGroup.Controls.Add( this.peakZoomButton );
            this.zoomGroup.DialogLauncherButtonVisible = false;
            this.zoomGroup.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.zoomGroup.Id = "5c2a9e70-9eac-4064-a5eb-3ee3d5ec3c3d";
            this.zoomGroup.Location = new System.Drawing.Point( 4, 3 );
            this.zoomGroup.Name = "zoomGroup";
            this.zoomGroup.Size = new System.Drawing.Size( 95, 0 );
            this.zoomGroup.TabIndex = 0;
            this.zoomGroup.Text = "Zoom";
            // 
            // peakZoomButton
            // 
            this.peakZoomButton.CommandName = "PeakZoom";
            this.peakZoomButton.Id = "97db3bf5-b8b8-409a-a4dd-060731b2eaf8";
            this.peakZoomButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PeakZoomLarge ) ) ) } );
            this.peakZoomButton.Location = new System.Drawing.Point( 56, 2 );
            this.peakZoomButton.Name = "peakZoomButton";
            this.peakZoomButton.ScreenTip.Caption = "Peak Zoom";
            this.peakZoomButton.ScreenTip.Text = "Zoom the graph to fit the y range of the viewed data.";
            this.peakZoomButton.Size = new System.Drawing.Size( 64, 0 );
            this.peakZoomButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.PeakZoomSmall ) ) ) } );
            this.peakZoomButton.TabIndex = 1;
            this.peakZoomButton.Text = "Peak Zoom";
            // 
            // formatGroup
            // 
            this.formatGroup.Controls.Add( this.showGridButton );
            this.formatGroup.Controls.Add( this.showCursorsButton );
            this.formatGroup.DialogLauncherButtonVisible = false;
            this.formatGroup.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.formatGroup.Id = "e8b50675-bad1-476d-b35a-d3c6a4fe0c68";
            this.formatGroup.Location = new System.Drawing.Point( 101, 3 );
            this.formatGroup.Name = "formatGroup";
            this.formatGroup.Size = new System.Drawing.Size( 104, 0 );
            this.formatGroup.TabIndex = 1;
            this.formatGroup.Text = "Format";
            // 
            // yAxisGroup
            // 
            this.yAxisGroup.Controls.Add( this.showLogarithmicYAxisButton );
            this.yAxisGroup.Controls.Add( this.setYAxisButton );
            this.yAxisGroup.DialogLauncherButtonVisible = false;
            this.yAxisGroup.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.yAxisGroup.Id = "e8b50675-bad1-476d-b35a-d3c6a4fe0c69";
            this.yAxisGroup.Location = new System.Drawing.Point( 101, 3 );
            this.yAxisGroup.Name = "yAxisGroup";
            this.yAxisGroup.Size = new System.Drawing.Size( 104, 0 );
            this.yAxisGroup.TabIndex = 1;
            this.yAxisGroup.Text = "Y-Axis";
            // 
            // showGridButton
            // 
            this.showGridButton.CommandName = "ShowGridLines";
            this.showGridButton.Id = "5a2a14ed-5288-4b25-a173-0c9a889a106c";
            this.showGridButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.GridLarge ) ) ) } );
            this.showGridButton.Location = new System.Drawing.Point( 4, 2 );
            this.showGridButton.Name = "showGridButton";
            this.showGridButton.ScreenTip.Caption = "Show Grid Lines";
            this.showGridButton.ScreenTip.Text = "Show or hide the grid lines.";
            this.showGridButton.Size = new System.Drawing.Size( 86, 0 );
            this.showGridButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.GridSmall ) ) ) } );
            this.showGridButton.TabIndex = 0;
            this.showGridButton.Text = "Show Grid Lines";
            // 
            // showLogarithmicYAxisButton
            // 
            this.showLogarithmicYAxisButton.CommandName = "ShowLogarithmicYAxis";
            this.showLogarithmicYAxisButton.Id = "5a2a14ed-5288-4b25-a173-0c9a889a106d";
            this.showLogarithmicYAxisButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.LogYAxisLarge ) ) ) } );
            this.showLogarithmicYAxisButton.Location = new System.Drawing.Point( 4, 2 );
            this.showLogarithmicYAxisButton.Name = "showLogarithmicYAxisButton";
            this.showLogarithmicYAxisButton.ScreenTip.Caption = "Show Logarithmic";
            this.showLogarithmicYAxisButton.ScreenTip.Text = "Toggle Y-Axis between linear and logarithmic modes";
            this.showLogarithmicYAxisButton.Size = new System.Drawing.Size( 86, 0 );
            this.showLogarithmicYAxisButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.LogYAxisSmall ) ) ) } );
            this.showLogarithmicYAxisButton.TabIndex = 0;
            this.showLogarithmicYAxisButton.Text = "Show Logarithmic";
            // 
            // setYAxisButton
            // 
            this.setYAxisButton.CommandName = "SetYAxis";
            this.setYAxisButton.Id = "5a2a14ed-5288-4b25-a173-0c9a889a106e";
            this.setYAxisButton.LargeImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SetYAxisLarge ) ) ) } );
            this.setYAxisButton.Location = new System.Drawing.Point( 4, 2 );
            this.setYAxisButton.Name = "setYAxisButton";
            this.setYAxisButton.ScreenTip.Caption = "Set Units";
            this.setYAxisButton.ScreenTip.Text = "Changes the y-axis units";
            this.setYAxisButton.Size = new System.Drawing.Size( 86, 0 );
            this.setYAxisButton.SmallImages.Images.AddRange( new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage( "Normal", ( (System.Drawing.Image)( Zennofen.SpectrumViewer.Properties.Resources.SetYAxisSmall ) ) ) } );
            this.setYAxisButton.TabIndex = 0;
            this.setYAxisButton.Text = "Set Units";
            // 
            // formFrameSkinner
            // 
            this.formFrameSkinner.Form = this;
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitter.Location = new System.Drawing.Point( 0, 153 );
            this.splitter.Name = "splitter";
            // 
            // splitter.Panel1
            // 
            this.splitter.Panel1.Controls.Add( this.graphCtrl );
            // 
            // splitter.Panel2
            // 
            this.splitter.Panel2.Controls.Add( this.treeView );
            this.splitter.Size = new System.Drawing.Size( 1049, 413 );
            this.splitter.SplitterDistance = 757;
            this.splitter.TabIndex = 1;
            // 
            // graphCtrl
            // 
            this.graphCtrl.BackColor = System.Drawing.SystemColors.Window;
            this.graphCtrl.Border = NationalInstruments.UI.Border.None;
            this.graphCtrl.Cursors.AddRange( new NationalInstruments.UI.XYCursor[] {
            this.cursor1,
            this.cursor2} );
            this.graphCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphCtrl.InteractionMode = ( (NationalInstruments.UI.GraphInteractionModes)( ( ( ( ( ( NationalInstruments.UI.GraphInteractionModes.ZoomX | NationalInstruments.UI.GraphInteractionModes.ZoomY )
                        | NationalInstruments.UI.GraphInteractionModes.DragCursor )
                        | NationalInstruments.UI.GraphInteractionModes.PanX )
                        | NationalInstruments.UI.GraphInteractionModes.PanY )
                        | NationalInstruments.UI.GraphInteractionModes.ZoomAroundPoint ) ) );
            this.graphCtrl.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.DragCursor;
            this.graphCtrl.Location = new System.Drawing.Point( 0, 0 );
            this.graphCtrl.Name = "graphCtrl";
            this.graphCtrl.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this.graphCtrl.PlotAreaColor = System.Drawing.Color.White;
            this.graphCtrl.Plots.AddRange( new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1} );
            this.graphCtrl.SelectionColor = System.Drawing.SystemColors.WindowText;
            this.graphCtrl.SelectionStyle = NationalInstruments.UI.SelectionStyle.Outline;
            this.graphCtrl.Size = new System.Drawing.Size( 757, 413 );
            this.graphCtrl.TabIndex = 0;
            this.graphCtrl.XAxes.AddRange( new NationalInstruments.UI.XAxis[] {
            this.xAxis} );
            this.graphCtrl.YAxes.AddRange( new NationalInstruments.UI.YAxis[] {
            this.yAxis} );
            this.graphCtrl.ZoomAnimation = false;
            this.graphCtrl.CursorChanged += new System.EventHandler( this.OnCursorChange );
            // 
            // cursor1
            // 
            this.cursor1.Color = System.Drawing.Color.Black;
            this.cursor1.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.cursor1.LabelDisplay = NationalInstruments.UI.XYCursorLabelDisplay.PlotName;
            this.cursor1.LabelVisible = true;
            this.cursor1.LineWidth = 2F;
            this.cursor1.Plot = this.scatterPlot1;
            this.cursor1.PointSize = new System.Drawing.Size( 0, 0 );
            this.cursor1.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.cursor1.SnapMode = NationalInstruments.UI.CursorSnapMode.PlotData;
            this.cursor1.Visible = false;
            this.cursor1.YPosition = 0;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.XAxis = this.xAxis;
            this.scatterPlot1.YAxis = this.yAxis;
            // 
            // xAxis
            // 
            this.xAxis.AutoMinorDivisionFrequency = 4;
            this.xAxis.MajorDivisions.GridColor = System.Drawing.Color.Silver;
            this.xAxis.MinorDivisions.GridColor = System.Drawing.Color.Silver;
            this.xAxis.MinorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xAxis.MinorDivisions.TickVisible = true;
            this.xAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis
            // 
            this.yAxis.AutoMinorDivisionFrequency = 4;
            this.yAxis.MajorDivisions.GridColor = System.Drawing.Color.Silver;
            this.yAxis.MinorDivisions.GridColor = System.Drawing.Color.Silver;
            this.yAxis.MinorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxis.MinorDivisions.TickVisible = true;
            // 
            // cursor2
            // 
            this.cursor2.Color = System.Drawing.Color.Black;
            this.cursor2.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.cursor2.LabelDisplay = NationalInstruments.UI.XYCursorLabelDisplay.PlotName;
            this.cursor2.LabelVisible = true;
            this.cursor2.LineWidth = 2F;
            this.cursor2.Plot = this.scatterPlot1;
            this.cursor2.PointSize = new System.Drawing.Size( 0, 0 );
            this.cursor2.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.cursor2.SnapMode = NationalInstruments.UI.CursorSnapMode.PlotData;
            this.cursor2.Visible = false;
            this.cursor2.YPosition = 0;
            // 
            // treeMenu
            // 
            this.treeMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.treeMenuCloseItem,
            this.treeMenuPropertiesItem,
            this.toolStripSeparator1,
            this.treeMenuColourItem,
            this.treeMenuVisibleItem} );
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.Size = new System.Drawing.Size( 128, 98 );
            this.treeMenu.Opening += new System.ComponentModel.CancelEventHandler( this.OnOpeningTreeMenu );
            // 
            // treeMenuCloseItem
            // 
            this.treeMenuCloseItem.Name = "treeMenuCloseItem";
            this.treeMenuCloseItem.Size = new System.Drawing.Size( 127, 22 );
            this.treeMenuCloseItem.Text = "&Close";
            this.treeMenuCloseItem.Click += new System.EventHandler( this.OnCloseSpectrum );
            // 
            // treeMenuPropertiesItem
            // 
            this.treeMenuPropertiesItem.Name = "treeMenuPropertiesItem";
            this.treeMenuPropertiesItem.Size = new System.Drawing.Size( 127, 22 );
            this.treeMenuPropertiesItem.Text = "&Properties";
            this.treeMenuPropertiesItem.Click += new System.EventHandler( this.OnSpectrumProperties );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 124, 6 );
            // 
            // treeMenuColourItem
            // 
            this.treeMenuColourItem.Name = "treeMenuColourItem";
            this.treeMenuColourItem.Size = new System.Drawing.Size( 127, 22 );
            this.treeMenuColourItem.Text = "Co&lour";
            this.treeMenuColourItem.Click += new System.EventHandler( this.OnTreeViewColour );
            // 
            // treeMenuVisibleItem
            // 
            this.treeMenuVisibleItem.Name = "treeMenuVisibleItem";
            this.treeMenuVisibleItem.Size = new System.Drawing.Size( 127, 22 );
            this.treeMenuVisibleItem.Text = "&Visible";
            this.treeMenuVisibleItem.Click += new System.EventHandler( this.OnSpectrumVisible );
            // 
            // openSpectrumDlg
            // 
            this.openSpectrumDlg.DefaultExt = "spc";
            this.openSpectrumDlg.Filter = "SPC Files (*.spc)|*.spc|JCAMP Files (*.dx, *.jdx)|*.dx;*.jdx|ABB Files (*.spectrum" +
    ")|*.spectrum|Text Files (*.txt)|*.txt|ASC Files (*.asc)|*.asc";
            this.openSpectrumDlg.Multiselect = true;
            this.openSpectrumDlg.RestoreDirectory = true;
            this.openSpectrumDlg.Title = "Open Spectrum";
            // 
            // saveSpectrumDlg
            // 
            this.saveSpectrumDlg.Filter = "SPC Files (*.spc)|*.spc|JCAMP Files (*.dx, *.jdx)|*.dx;*.jdx|Text Files (*.txt)|*" +
    ".txt";
            this.saveSpectrumDlg.RestoreDirectory = true;
            this.saveSpectrumDlg.Title = "Save Spectrum";
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler( this.OnPrintPage );
            this.printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler( this.OnEndPrint );
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler( this.OnBeginPrint );
            // 
            // pageSetupDlg
            // 
            this.pageSetupDlg.Document = this.printDocument;
            this.pageSetupDlg.MinMargins = new System.Drawing.Printing.Margins( 5, 5, 5, 5 );
            // 
            // printPreviewDlg
            // 
            this.printPreviewDlg.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
            this.printPreviewDlg.AutoScrollMinSize = new System.Drawing.Size( 0, 0 );
            this.printPreviewDlg.ClientSize = new System.Drawing.Size( 400, 300 );
            this.printPreviewDlg.Document = this.printDocument;
            this.printPreviewDlg.Enabled = true;
            this.printPreviewDlg.Icon = ( (System.Drawing.Icon)( resources.GetObject( "printPreviewDlg.Icon" ) ) );
            this.printPreviewDlg.Name = "printPreviewDlg";
            this.printPreviewDlg.ShowIcon = false;
            this.printPreviewDlg.UseAntiAlias = true;
            this.printPreviewDlg.Visible = false;
            // 
            // colourDlg
            // 
            this.colourDlg.FullOpen = true;
            this.colourDlg.SolidColorOnly = true;
            // 
            // treeView
            // 
            this.treeView.ContextMenuStrip = this.treeMenu;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView.HideSelection = false;
            this.treeView.LabelEdit = true;
            this.treeView.Location = new System.Drawing.Point( 0, 0 );
            this.treeView.Name = "treeView";
            this.treeView.SelectedNodes = ( (System.Collections.Generic.List<System.Windows.Forms.TreeNode>)( resources.GetObject( "treeView.SelectedNodes" ) ) );
            this.treeView.ShowRootLines = false;
            this.treeView.Size = new System.Drawing.Size( 288, 413 );
            this.treeView.TabIndex = 0;
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler( this.OnTreeViewMouseClick );
            this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler( this.OnTreeViewDrawNode );
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler( this.OnTreeViewAfterLabelEdit );
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.OnTreeViewAfterSelect );
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1049, 566 );
            this.Controls.Add( this.splitter );
            this.Controls.Add( this.ribbon );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "MainForm";
            this.Text = "PAS Spectrum Viewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.OnClosing );
            ( (System.ComponentModel.ISupportInitialize)( this.ribbon ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.applicationMenu ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.applicationMenuRightPanePopupMenu1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.manipulationTabPage ) ).EndInit();
            this.manipulationTabPage.ResumeLayout( false );
            this.manipulationTabPage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.operationsGroup ) ).EndInit();
            this.operationsGroup.ResumeLayout( false );
            this.operationsGroup.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.arithmetricValueBox ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.startBox ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.endBox ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.graphTabPage ) ).EndInit();
            this.graphTabPage.ResumeLayout( false );
            this.graphTabPage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.zoomGroup ) ).EndInit();
            this.zoomGroup.ResumeLayout( false );
            this.zoomGroup.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.formatGroup ) ).EndInit();
            this.formatGroup.ResumeLayout( false );
            this.formatGroup.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.yAxisGroup ) ).EndInit();
            this.yAxisGroup.ResumeLayout( false );
            this.yAxisGroup.PerformLayout();
            this.splitter.Panel1.ResumeLayout( false );
            this.splitter.Panel2.ResumeLayout( false );
            this.splitter.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.graphCtrl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.cursor1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.cursor2 ) ).EndInit();
            this.treeMenu.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }
}
