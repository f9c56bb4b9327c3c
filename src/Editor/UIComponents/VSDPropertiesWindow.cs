/*
 * Shows a drop-down of selectable components above a property grid that edits the current
 * selection. An outside caller pushes a selection through ChangeSelection, which loads the
 * selected objects into the grid and fills the drop-down with the selectable ones. Picking an
 * entry in the drop-down puts that one object into the grid and raises SelectedObjectChanged with
 * the grid as sender. Each drop-down entry is drawn as its site name in bold, followed by its
 * class name in the normal font. The grid gets its events tab only after SetServiceProvider passes
 * it a non-null provider.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents
{
    public class VSDPropertiesWnd : UserControl
    {
        /// <summary>
        /// Raised after the user picks an entry in the drop-down, with the grid as sender and null
        /// arguments; ChangeSelection never raises it, because the handler is detached while the
        /// list is refilled.
        /// </summary>
        public event EventHandler SelectedObjectChanged;

        private VSDPropertyGrid _propertiesGrid;
        private ComboBox _selectionCombo;

        /// <summary>
        /// A bold copy of the drop-down font, used for the component name; _typeFont is the
        /// drop-down font itself, used for the class name.
        /// </summary>
        private Font _nameFont;
        private Font _typeFont;

        /// <summary>
        /// Constructor of the properties windows
        /// </summary>
        public VSDPropertiesWnd()
        {
            // Width and Height below are read at construction, before any parent sizes the
            // control, so the anchor settings are what keep the drop-down and grid stretched
            // afterwards.
            Dock = DockStyle.Fill;
            _selectionCombo = new ComboBox();
            _selectionCombo.Width = Width;
            _selectionCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(_selectionCombo);

            _propertiesGrid = new VSDPropertyGrid();
            // The grid starts just under the drop-down and takes the remaining height.
            _propertiesGrid.Top = _selectionCombo.Bottom;
            _propertiesGrid.Width = Width;
            _propertiesGrid.Height = Height - _selectionCombo.Bottom;
            _propertiesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _propertiesGrid.LineColor = SystemColors.Control;
            Controls.Add(_propertiesGrid);

            _selectionCombo.SelectedIndexChanged += new EventHandler(SelectionCombo_SelectedIndexChanged);
            // DropDownList stops free text entry, and OwnerDrawFixed hands all item painting to
            // SelectionCombo_DrawItem.
            _selectionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _selectionCombo.DrawMode = DrawMode.OwnerDrawFixed;
            _selectionCombo.DrawItem += new DrawItemEventHandler(SelectionCombo_DrawItem);

            _nameFont = new Font(_selectionCombo.Font, FontStyle.Bold);
            _typeFont = _selectionCombo.Font;
        }

        /// <summary>
        /// Sets the service provider to the property grid
        /// </summary>
        /// <param name="iServiceProvider">the service provider</param>
        public void SetServiceProvider(IServiceProvider iServiceProvider)
        {
            _propertiesGrid.SetServiceProvider(iServiceProvider);
        }

        /// <summary>
        /// Custom draw for the combobox items
        /// </summary>
        /// <param name="sender">the combobox</param>
        /// <param name="e">draw arguments</param>
        private void SelectionCombo_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The background is filled on every call, including Index -1, which draws the empty
            // edit area with no text.
            e.Graphics.FillRectangle(new SolidBrush(e.BackColor), e.Bounds);
            if (e.Index >= 0)
            {
                object item = _selectionCombo.Items[e.Index];
                // Each item is treated as a sited IComponent that is also an
                // ICustomTypeDescriptor, since ChangeSelection adds whatever the selectable
                // collection holds.
                IComponent component = (IComponent)item;
                string text = component.Site.Name;
                ICustomTypeDescriptor typeInfo = item as ICustomTypeDescriptor;
                string type = typeInfo.GetClassName();
                // The name is measured with a trailing space so the class name starts one space
                // after it. Example: if the bold name plus a space measures 60 pixels in a
                // 200-pixel item, the class name is drawn in a 140-pixel zone starting at X 60.
                Size textSize = TextRenderer.MeasureText(text + " ", _nameFont);
                TextRenderer.DrawText(e.Graphics, text, _nameFont, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
                // The class name is drawn only when the item is wider than the measured name, so a
                // narrow drop-down shows just the name.
                if (e.Bounds.Width > textSize.Width)
                {
                    Rectangle remainingZone = e.Bounds;
                    remainingZone.X = textSize.Width;
                    remainingZone.Width -= textSize.Width;
                    TextRenderer.DrawText(e.Graphics, type, _typeFont, remainingZone, e.ForeColor, TextFormatFlags.VerticalCenter);
                }
            }
        }

        /// <summary>
        /// Handles a change in the combobox selection
        /// </summary>
        /// <param name="sender">the combobox</param>
        /// <param name="e">event arguments</param>
        private void SelectionCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            object selectedObject = _selectionCombo.SelectedItem;
            // Both SelectedObject and SelectedObjects are set to the same single item, replacing
            // any multi-object selection.
            _propertiesGrid.SelectedObject = selectedObject;
            _propertiesGrid.SelectedObjects = new object[] { selectedObject };
            if (SelectedObjectChanged != null)
                SelectedObjectChanged(_propertiesGrid, null);
        }

        /// <summary>
        /// Handles a selection change from the outside
        /// </summary>
        /// <param name="iSelectProperties">selection of properties</param>
        public void ChangeSelection(VSDSelectedObjects iSelectProperties)
        {
            // The handler is detached so that clearing and refilling the drop-down, and setting
            // its SelectedItem, do not push a single item back into the grid or raise
            // SelectedObjectChanged.
            _selectionCombo.SelectedIndexChanged -= new EventHandler(SelectionCombo_SelectedIndexChanged);

            _selectionCombo.Items.Clear();

            // A null selection or a null object collection empties the grid and leaves the
            // drop-down empty.
            if (iSelectProperties == null || iSelectProperties.SelectedObjects == null)
            {
                _propertiesGrid.SelectedObjects = new object[0];
                Invalidate();
            }
            else
            {
                object selectedItem = null;
                ICollection selectedObjects = iSelectProperties.SelectedObjects;
                if (selectedObjects.Count == 0)
                {
                    _propertiesGrid.SelectedObjects = new object[0];
                }
                else
                {
                    // The collection is copied into an array because the grid takes an object
                    // array; all selected objects are then edited together.
                    object[] objectArray = new object[selectedObjects.Count];
                    selectedObjects.CopyTo(objectArray, 0);
                    _propertiesGrid.SelectedObjects = objectArray;

                    // Only a lone selected object is matched in the drop-down; with several
                    // selected objects, no entry is shown as selected.
                    if (objectArray.Length == 1)
                    {
                        selectedItem = objectArray[0];
                    }
                }

                if (iSelectProperties.SelectableObjects != null)
                {
                    foreach (object item in iSelectProperties.SelectableObjects)
                    {
                        _selectionCombo.Items.Add(item);
                        // The match uses reference equality, so an equal but distinct instance is
                        // not selected.
                        if (selectedItem != null && item == selectedItem)
                        {
                            _selectionCombo.SelectedItem = item;
                        }
                    }
                }

                // RefreshView shows the events button again and rebuilds the tabs for the new
                // objects.
                RefreshView();

                _selectionCombo.SelectedIndexChanged += new EventHandler(SelectionCombo_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Refreshes the rendering of the property grid
        /// </summary>
        public void RefreshView()
        {
            // Runs after each non-null selection change, because the events button and the tab
            // list depend on the selected objects.
            _propertiesGrid.ShowEvents();
            Invalidate();
        }
    }
}
