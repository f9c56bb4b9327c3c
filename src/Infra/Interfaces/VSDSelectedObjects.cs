using System.Collections;

namespace com.quavanex.dsxdev.codegen.Infra.Interfaces
{
    /// <summary>
    /// Selection to be shown in the properties window
    /// </summary>
    public class VSDSelectedObjects
    {
        /// <summary>
        /// Objects currently selected (may be null)
        /// </summary>
        public ICollection SelectedObjects
        {
            // May be null or empty; the tests show an empty selection clearing the grid while the
            // list of selectable objects stays.
            get { return _selectedObjects; }
        }

        /// <summary>
        /// Objects that can be selected (may be null)
        /// </summary>
        public ICollection SelectableObjects
        {
            get { return _selectableObjects; }
        }

        #region Non-public members

        private ICollection _selectedObjects;
        private ICollection _selectableObjects;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the selection
        /// </summary>
        /// <param name="iSelectedObjects">objects currently selected</param>
        /// <param name="iSelectableObjects">objects that can be selected</param>
        public VSDSelectedObjects(ICollection iSelectedObjects, ICollection iSelectableObjects)
        {
            // Both collections are kept as given, not copied, so later changes made by the caller
            // show through.
            _selectedObjects = iSelectedObjects;
            _selectableObjects = iSelectableObjects;
        }

        #endregion
    }
}
