using System.Collections.Generic;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents
{
    /// <summary>
    /// Class meant to represent a set of items of a Toolbox that are grouped by category
    /// All elements will be displayed underneath the category name, and items will be sorted by their display name.
    /// </summary>
    class VSDToolboxCategory
    {
        /// <summary>
        /// Category name
        /// </summary>
        public string Category
        {
            get { return _category; }
        }

        /// <summary>
        /// Gives the number of registered items (+1 for the category name itself)
        /// </summary>
        /// <returns>the number of registered items (+1 for the category name itself)</returns>
        public int Length
        {
            // Counting the label row lets the toolbox skip a whole category when it computes row
            // offsets.
            get { return _items.Count + 1; }
        }

        #region Non-public members

        private string _category;
        private List<VSDToolboxItem> _items;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the category
        /// </summary>
        /// <param name="iCategoryName">name of the category</param>
        public VSDToolboxCategory(string iCategoryName)
        {
            _category = iCategoryName;
            _items = new List<VSDToolboxItem>();
        }

        #endregion

        /// <summary>
        /// Adds au new item in the category.
        /// </summary>
        /// <param name="iItem">the item to be added</param>
        /// <returns>the index where the item was added. The category name itself has index 0</returns>
        public int AddItem(VSDToolboxItem iItem)
        {
            // The item goes after every item whose name compares less than or equal to it, so
            // duplicate names keep their insertion order. Example: with "A" and "C" present, "B"
            // goes to list position 1 and the method returns 2.
            string newItemName = iItem.Name;
            int index = 0;
            foreach (VSDToolboxItem item in _items)
            {
                if (item.Name.CompareTo(newItemName) > 0)
                    break;
                ++index;
            }
            _items.Insert(index, iItem);
            // Converts the list position to a row number under the category label, which is row 0.
            index++;

            return index;
        }

    }
}
