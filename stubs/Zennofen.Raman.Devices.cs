// Stand-in for the maker's own Zennofen.Raman.Devices library, which no package registry serves:
// only the recent document entry that MethodExtensions.AddToTop keeps in a list.
namespace Zennofen.Raman.Devices
{
    /// <summary>
    /// An entry of a recent documents list; two entries are equal when they name the same file.
    /// </summary>
    public class RecentDocumentData
    {
        public RecentDocumentData(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public override bool Equals(object obj)
        {
            RecentDocumentData other = obj as RecentDocumentData;
            return other != null && other.FileName == FileName;
        }

        public override int GetHashCode()
        {
            return FileName == null ? 0 : FileName.GetHashCode();
        }
    }
}
