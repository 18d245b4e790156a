using System;
using System.IO;
using NUnit.Framework;

namespace Zennofen.SpectrumViewer.Tests
{
    /// <summary>
    /// Points the program's per-user folder at a folder of the tests' own.
    /// </summary>
    [SetUpFixture]
    public class TestSettings
    {
        public static string UserFolder { get; } = Path.Combine(Path.GetTempPath(), "spectrum-viewer-tests-" + Guid.NewGuid().ToString("N"));

        public static string SettingsFile { get; } = Path.Combine(UserFolder, "PAS Spectrum Viewer", "Settings.txt");

        [OneTimeSetUp]
        public void PointUserFolder()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", UserFolder);
        }
    }
}
