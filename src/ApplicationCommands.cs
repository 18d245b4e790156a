/*
 * Declares one shared, named Elegant.Ui Command object for each user action of the spectrum
 * viewer, held in public static fields. The fields are grouped by area: file handling and
 * printing, view settings, spectrum arithmetic, peak position, baseline work, X-axis changes,
 * range reset and undo. Each field is created once, when the class is first used, and every caller
 * reaches the same instance through the class name.
 */
using System;
using Elegant.Ui;

namespace Zennofen.SpectrumViewer
{
	/// <summary>
	/// Every member is static, so an instance carries no state and the constructor does nothing.
	/// </summary>
	public class ApplicationCommands
	{
		public ApplicationCommands()
		{
		}

        /// <summary>
        /// Each command's name string is spelled exactly like its field name, as with every field
        /// in this class.
        /// </summary>
        public static Command OpenSpectrum = new Elegant.Ui.Command("OpenSpectrum");
        public static Command SaveSpectrum = new Elegant.Ui.Command("SaveSpectrum");
        public static Command SaveSpectrumAs = new Elegant.Ui.Command("SaveSpectrumAs");
        public static Command SaveSpectrumBatch = new Elegant.Ui.Command("SaveSpectrumBatch");
        public static Command Print = new Elegant.Ui.Command("Print");
        public static Command PrintPreview = new Elegant.Ui.Command("PrintPreview");
        public static Command PageSetup = new Elegant.Ui.Command("PageSetup");
        public static Command Close = new Elegant.Ui.Command("Close");
        public static Command CloseAll = new Elegant.Ui.Command("CloseAll");
        public static Command About = new Elegant.Ui.Command("About");

        /// <summary>
        /// View commands for the visible range, grid lines, the logarithmic Y axis, the Y-axis
        /// setting and cursors.
        /// </summary>
        public static Command ShowAll = new Elegant.Ui.Command("ShowAll");
        public static Command PeakZoom = new Elegant.Ui.Command("PeakZoom");
        public static Command ShowGridLines = new Elegant.Ui.Command("ShowGridLines");
        public static Command ShowLogarithmicYAxis = new Elegant.Ui.Command("ShowLogarithmicYAxis");
        public static Command SetYAxis = new Elegant.Ui.Command("SetYAxis");
        public static Command ShowCursors = new Elegant.Ui.Command("ShowCursors");

        /// <summary>
        /// Commands that combine or reshape spectra, such as adding, subtracting, averaging,
        /// cropping and expanding.
        /// </summary>
        public static Command Arithmetic = new Elegant.Ui.Command("Arithmetic");
        public static Command SpectralAddition = new Elegant.Ui.Command("SpectralAddition");
        public static Command SpectralSubtraction = new Elegant.Ui.Command("SpectralSubtraction");
        public static Command SpectralWipe = new Elegant.Ui.Command("SpectralWipe");
        public static Command Average = new Elegant.Ui.Command("Average");
        public static Command Convert = new Elegant.Ui.Command("Convert");
        public static Command Expand = new Elegant.Ui.Command("Expand");
        public static Command Crop = new Elegant.Ui.Command("Crop");

        public static Command PeakPosition = new Elegant.Ui.Command("PeakPosition");

        /// <summary>
        /// Baseline commands: correction, settings, adding a band and clearing.
        /// </summary>
        public static Command BaselineCorrect = new Elegant.Ui.Command("BaselineCorrect");
        public static Command BaselineSettings = new Elegant.Ui.Command("BaselineSettings");
        public static Command BaselineAddBand = new Elegant.Ui.Command("BaselineAddBand");
        public static Command BaselineClear = new Elegant.Ui.Command("BaselineClear");

        /// <summary>
        /// X-axis commands for shift, scale and stretch.
        /// </summary>
        public static Command XAxisShift = new Elegant.Ui.Command("XAxisShift");
        public static Command XAxisScale = new Elegant.Ui.Command("XAxisScale");
        public static Command XAxisStretch = new Elegant.Ui.Command("XAxisStretch");

        public static Command ResetRange = new Elegant.Ui.Command("ResetRange");

        public static Command Undo = new Elegant.Ui.Command("Undo");

    }
}
