// Stand-in for NX Open's Block UI Styler: the block members the FORNX11 program sheet calls.
using System;
using System.Linq;

namespace NXOpen.BlockStyler
{
    public partial class SelectObject
    {
        public string Bitmap { get { return GetProperties().GetString("Bitmap"); } set { GetProperties().SetString("Bitmap", value); } }
    }

    public partial class ListBox
    {
        /// <summary>Selects the items at these indexes of the list.</summary>
        public void SetSelectedItems(int[] indexes)
        {
            string[] items = GetListItems();
            SetSelectedItemStrings(indexes.Where(i => i >= 0 && i < items.Length).Select(i => items[i]).ToArray());
        }
    }
}
