/*
 * Supplies the program's images as static properties, mostly in pairs whose names end in Small for
 * 16 pixels and Large for 32 pixels square. Every getter is expression-bodied, so each read builds
 * a fresh Bitmap through System.Drawing and never returns a cached one. Nothing is shared between
 * reads, and no order of calls matters. The Bitmap(width, height) constructor gives a 32-bit ARGB
 * image whose pixels all start at zero, which makes each image fully transparent.
 */
using System.Drawing;

namespace Zennofen.SpectrumViewer.Properties
{
    /// <summary>
    /// The program's images. The artwork is not part of the source, so each one is a blank
    /// placeholder of its size: 16 pixels square for the small ones, 32 for the large ones.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The property runs new on every read, so two reads return two different objects. A caller
        /// that keeps one owns it and should dispose it, since a Bitmap holds an unmanaged GDI+
        /// handle.
        /// </summary>
        internal static Bitmap AboutLarge => new Bitmap(32, 32);
        /// <summary>
        /// The Small getter is half the Large one in width and height. At four bytes per ARGB
        /// pixel, 16 by 16 is 256 pixels, or 1 KB, and 32 by 32 is 1024 pixels, or 4 KB, allocated
        /// on each read.
        /// </summary>
        internal static Bitmap AboutSmall => new Bitmap(16, 16);
        internal static Bitmap ApplicationLarge => new Bitmap(32, 32);
        internal static Bitmap ApplicationSmall => new Bitmap(16, 16);
        internal static Bitmap ArithmeticLarge => new Bitmap(32, 32);
        internal static Bitmap ArithmeticSmall => new Bitmap(16, 16);
        internal static Bitmap AverageLarge => new Bitmap(32, 32);
        internal static Bitmap AverageSmall => new Bitmap(16, 16);
        /// <summary>
        /// The add-band, clear-bands and settings baseline images exist only at 16 pixels, so there
        /// is no Large name for them to use.
        /// </summary>
        internal static Bitmap BaselineAddBandSmall => new Bitmap(16, 16);
        internal static Bitmap BaselineClearBandsSmall => new Bitmap(16, 16);
        internal static Bitmap BaselineCorrectLarge => new Bitmap(32, 32);
        internal static Bitmap BaselineCorrectSmall => new Bitmap(16, 16);
        internal static Bitmap BaselineSettingsSmall => new Bitmap(16, 16);
        internal static Bitmap CloseAllLarge => new Bitmap(32, 32);
        internal static Bitmap CloseAllSmall => new Bitmap(16, 16);
        internal static Bitmap CloseFileLarge => new Bitmap(32, 32);
        internal static Bitmap CloseFileSmall => new Bitmap(16, 16);
        internal static Bitmap ConvertLarge => new Bitmap(32, 32);
        internal static Bitmap ConvertSmall => new Bitmap(16, 16);
        internal static Bitmap CropLarge => new Bitmap(32, 32);
        internal static Bitmap CropSmall => new Bitmap(16, 16);
        /// <summary>
        /// Exit, like Help below, has only a small image.
        /// </summary>
        internal static Bitmap ExitSmall => new Bitmap(16, 16);
        internal static Bitmap ExpandLarge => new Bitmap(32, 32);
        internal static Bitmap ExpandSmall => new Bitmap(16, 16);
        internal static Bitmap GridLarge => new Bitmap(32, 32);
        internal static Bitmap GridSmall => new Bitmap(16, 16);
        internal static Bitmap HelpSmall => new Bitmap(16, 16);
        internal static Bitmap LogYAxisLarge => new Bitmap(32, 32);
        internal static Bitmap LogYAxisSmall => new Bitmap(16, 16);
        internal static Bitmap OpenLarge => new Bitmap(32, 32);
        internal static Bitmap OpenSmall => new Bitmap(16, 16);
        internal static Bitmap PageSetupLarge => new Bitmap(32, 32);
        internal static Bitmap PageSetupSmall => new Bitmap(16, 16);
        internal static Bitmap PeakPositionLarge => new Bitmap(32, 32);
        internal static Bitmap PeakPositionSmall => new Bitmap(16, 16);
        internal static Bitmap PeakZoomLarge => new Bitmap(32, 32);
        internal static Bitmap PeakZoomSmall => new Bitmap(16, 16);
        internal static Bitmap PrintLarge => new Bitmap(32, 32);
        internal static Bitmap PrintPreviewLarge => new Bitmap(32, 32);
        internal static Bitmap PrintPreviewSmall => new Bitmap(16, 16);
        internal static Bitmap PrintSmall => new Bitmap(16, 16);
        internal static Bitmap ResetLarge => new Bitmap(32, 32);
        internal static Bitmap ResetSmall => new Bitmap(16, 16);
        internal static Bitmap SaveAsLarge => new Bitmap(32, 32);
        internal static Bitmap SaveAsSmall => new Bitmap(16, 16);
        internal static Bitmap SaveBatchLarge => new Bitmap(32, 32);
        internal static Bitmap SaveBatchSmall => new Bitmap(16, 16);
        internal static Bitmap SaveLarge => new Bitmap(32, 32);
        internal static Bitmap SaveSmall => new Bitmap(16, 16);
        internal static Bitmap SetYAxisLarge => new Bitmap(32, 32);
        internal static Bitmap SetYAxisSmall => new Bitmap(16, 16);
        internal static Bitmap ShowAllLarge => new Bitmap(32, 32);
        internal static Bitmap ShowAllSmall => new Bitmap(16, 16);
        internal static Bitmap ShowCursorLarge => new Bitmap(32, 32);
        internal static Bitmap ShowCursorSmall => new Bitmap(16, 16);
        internal static Bitmap SpectralAdditionLarge => new Bitmap(32, 32);
        internal static Bitmap SpectralAdditionSmall => new Bitmap(16, 16);
        /// <summary>
        /// Spectral subtraction is the one name here with a large image but no small one.
        /// </summary>
        internal static Bitmap SpectralSubtractionLarge => new Bitmap(32, 32);
        internal static Bitmap SpectralWipeLarge => new Bitmap(32, 32);
        internal static Bitmap SpectralWipeSmall => new Bitmap(16, 16);
        internal static Bitmap UndoLarge => new Bitmap(32, 32);
        internal static Bitmap UndoSmall => new Bitmap(16, 16);
        /// <summary>
        /// The three X axis images, for scale, shift and stretch, come only at 16 pixels, so the
        /// last entries in the class have no Large pair.
        /// </summary>
        internal static Bitmap XAxisScaleSmall => new Bitmap(16, 16);
        internal static Bitmap XAxisShiftSmall => new Bitmap(16, 16);
        internal static Bitmap XAxisStretchSmall => new Bitmap(16, 16);
    }
}
