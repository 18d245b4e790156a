/*
 * Extension helpers: one rebuilds a recent-document list with the given entry moved to the front
 * and the tail trimmed to a maximum count; the other parses text to a double, returning zero when
 * parsing fails.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Zennofen.Raman.Devices;
using Elegant.Ui;

namespace Zennofen.SpectrumViewer
{
    public static class MethodExtensions
    {
        public static void AddToTop(this Elegant.Ui.ListWithEvents<object> list, RecentDocumentData data)
        {
            AddToTop(list, data, 999);
        }

        public static void AddToTop(this Elegant.Ui.ListWithEvents<object> list, RecentDocumentData data, int maxItems)
        {
            List<RecentDocumentData> lst = new List<RecentDocumentData>();
            foreach (RecentDocumentData o in list)
                lst.Add(o);
            // Removing before inserting keeps an entry that is already listed from appearing
            // twice.
            lst.Remove(data);
            lst.Insert(0, data);
            while (lst.Count > maxItems)
                lst.RemoveAt(lst.Count - 1);
            list.Clear();
            list.AddRange(lst.ToArray());
        }

        public static double ToDouble(this string text)
        {
            double d = 0;
            // Null or malformed text returns 0, which cannot be told apart from a parsed zero.
            try
            {
                d = double.Parse(text);
            }
            catch { }
            return d;
        }
    }
}
