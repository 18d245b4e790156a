namespace Zennofen.SpectrumViewer
{
    /// <summary>
    /// The answers to "Save changes?"; a "to All" answer holds for the rest of one close.
    /// </summary>
    public enum SaveSpectrumDialogResult
    {
        Yes,
        YesToAll,
        No,
        NoToAll,
        Cancel
    }
}
