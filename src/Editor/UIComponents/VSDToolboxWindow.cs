/*
 * Shows a vertical toolbox of buttons grouped under bold italic category labels, with a fixed
 * "Selection" entry at the top that stands for no tool chosen. AddItem puts each button under its
 * category, keeping categories in first-seen order and items sorted by name, and uses
 * VSDToolboxCategory lengths to find strip positions. It also keeps each button under its data
 * string for SelectItem. Pressing a button checks it, unchecks the previous one and raises
 * ToolboxSelectionChanged with its data; dragging it more than three pixels starts a copy
 * drag-drop carrying that data. When a test service is set, selections are recorded in record mode
 * and drags are suppressed in replay mode.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;
using com.quavanex.dsxdev.codegen.Infra.Tools;
using System.Drawing;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents
{
    /// <summary>
    /// Receives the data of the newly selected button, or null when the Selection entry is chosen.
    /// </summary>
    public delegate void ToolboxSelectionHandler(VSDDataObject item);

    public class VSDToolboxWnd : UserControl, VSDITestServiceUser
    {
        public event ToolboxSelectionHandler ToolboxSelectionChanged;

        private ToolStrip _toolboxItemsBar;
        private ToolStripButton _selectionItem;
        /// <summary>
        /// The button currently checked; ClearToolbox points it at _selectionItem, so it is set
        /// from construction on.
        /// </summary>
        private ToolStripButton _selectedToolboxItem;

        /// <summary>
        /// Categories in strip order; each one's Length tells how many strip entries it occupies,
        /// counting its label.
        /// </summary>
        private List<VSDToolboxCategory> _categories;
        /// <summary>
        /// Buttons keyed by their item's data string, used by SelectItem; Dictionary.Add throws on
        /// a duplicate key.
        /// </summary>
        private Dictionary<String, ToolStripButton> _registeredItems;

        /// <summary>
        /// Together with _dragStart, this remembers a press on a button so a later move can decide
        /// whether it is a drag.
        /// </summary>
        private bool _mouseDown = false;
        private Point _dragStart;

        private VSDITestService _testService;

        /// <summary>
        /// Constructor
        /// </summary>
        public VSDToolboxWnd()
        {
            _categories = new List<VSDToolboxCategory>();
            _registeredItems = new Dictionary<string, ToolStripButton>();

            SuspendLayout();

            Dock = DockStyle.Fill;
            AutoScroll = true;
            _toolboxItemsBar = new ToolStrip();
            _toolboxItemsBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            _toolboxItemsBar.RenderMode = ToolStripRenderMode.System;
            _toolboxItemsBar.Stretch = true;
            _toolboxItemsBar.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(_toolboxItemsBar);
            // The Selection entry has no Tag and no MouseMove handler, so it never starts a drag,
            // and selecting it reports null.
            _selectionItem = new ToolStripButton("Selection");
            _selectionItem.Alignment = ToolStripItemAlignment.Left;
            _selectionItem.TextAlign = ContentAlignment.MiddleLeft;
            _selectionItem.Dock = DockStyle.Left;
            _selectionItem.Tag = null;
            _selectionItem.MouseDown += new MouseEventHandler(tbItem_MouseDown);
            _selectionItem.MouseUp += new MouseEventHandler(tbItem_MouseUp);

            // ClearToolbox adds the Selection entry to the strip and checks it, so construction
            // and clearing leave the same state.
            ClearToolbox();

            ResumeLayout();
        }

        /// <summary>
        /// Adds an element to the toolbox
        /// </summary>
        /// <param name="iItem">toolbox element to add</param>
        public void AddItem(VSDToolboxItem iItem)
        {
            ToolStripButton newItem = new ToolStripButton();
            newItem.Alignment = ToolStripItemAlignment.Left;
            newItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            newItem.Image = iItem.Icon;
            newItem.ImageAlign = ContentAlignment.MiddleLeft;
            newItem.Text = iItem.Name;
            newItem.TextAlign = ContentAlignment.MiddleLeft;
            // The item's data travels in the Tag, and the drag and selection handlers read it back
            // from there.
            newItem.Tag = iItem.Data;
            newItem.ToolTipText = iItem.Description;
            newItem.MouseDown += new MouseEventHandler(tbItem_MouseDown);
            newItem.MouseMove += new MouseEventHandler(tbItem_MouseMove);
            newItem.MouseUp += new MouseEventHandler(tbItem_MouseUp);

            string category = iItem.Category;

            VSDToolboxCategory catObj = null;
            // First compute the index of where to add the element
            // first item of a category is the category item itself
            int index = 1;
            foreach (VSDToolboxCategory cat in _categories)
            {
                if (cat.Category == category)
                {
                    catObj = cat;
                    break;
                }
                index += cat.Length;
            }

            if (catObj != null)
            {
                int elementIndex = catObj.AddItem(iItem);
                // AddItem returns the item's position within the category, with the label at 0, so
                // adding it to the label's index gives the strip position. Example: B's label is
                // at 4 and it holds "b1"; adding "b0" returns 1, so "b0" is inserted at 5, before
                // "b1".
                _toolboxItemsBar.Items.Insert(index + elementIndex, newItem);
            }
            else
            {
                // new category
                catObj = new VSDToolboxCategory(category);
                // A new category goes at the end of both the category list and the strip, so the
                // strip keeps categories in first-seen order.
                _categories.Add(catObj);

                ToolStripLabel categoryLabel = new ToolStripLabel(category);
                categoryLabel.Font = new Font(categoryLabel.Font, FontStyle.Bold | FontStyle.Italic);
                categoryLabel.TextAlign = ContentAlignment.MiddleLeft;
                _toolboxItemsBar.Items.Add(categoryLabel);

                catObj.AddItem(iItem);
                _toolboxItemsBar.Items.Add(newItem);
            }

            _registeredItems.Add(iItem.Data.Data, newItem);
        }

        /// <summary>
        /// Handles a 'mouse up' event in the toolbox
        /// </summary>
        /// <param name="sender">sender must be of type ToolstripButton</param>
        /// <param name="e">event arguments</param>
        private void tbItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Any release ends a possible drag.
            _mouseDown = false;
        }

        /// <summary>
        /// Handles a 'mouse move' event in the toolbox
        /// </summary>
        /// <param name="sender">sender must be of type ToolstripButton</param>
        /// <param name="e">event arguments</param>
        private void tbItem_MouseMove(object sender, MouseEventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            // Buttons without data, such as the Selection entry, cannot be dragged.
            if (btn == null || btn.Tag == null)
                return;

            // If the left button is no longer held, the earlier press no longer counts toward a
            // drag.
            if ((e.Button & MouseButtons.Left) == 0)
                _mouseDown = false;

            if (_mouseDown)
            {
                // Example: a press at (10,10) and a move to (12,12) give 2 + 2 = 4, which passes
                // the threshold and starts a drag; a move to (11,12) gives 3 and does not.
                int manhattanDist = Math.Abs(e.Location.X - _dragStart.X) + Math.Abs(e.Location.Y - _dragStart.Y);
                if (manhattanDist > 3)
                {
                    // The data is stored under the VSDDataObject type, so a drop target fetches it
                    // by that type.
                    DataObject data = new DataObject();
                    data.SetData(typeof(VSDDataObject), btn.Tag);
                    // In replay mode no drag is started; otherwise DoDragDrop blocks until the
                    // drop finishes.
                    if (_testService == null ||
                        _testService.TestMode != VSDTestMode.REPLAY)
                    {
                        btn.DoDragDrop(data, DragDropEffects.Copy);
                    }
                }
            }
        }

        /// <summary>
        /// Handles a 'mouse down' event in the toolbox
        /// </summary>
        /// <param name="sender">sender must be of type ToolstripButton</param>
        /// <param name="e">event arguments</param>
        private void tbItem_MouseDown(object sender, MouseEventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            if (btn == null)
                return;

            // Every press starts a possible drag, even on the button that is already selected.
            _mouseDown = true;
            _dragStart = e.Location;

            // Pressing the button that is already checked raises no event.
            if (btn != _selectedToolboxItem)
            {
                _selectedToolboxItem.CheckState = CheckState.Unchecked;
                _selectedToolboxItem = btn;
                _selectedToolboxItem.CheckState = CheckState.Checked;
                if (ToolboxSelectionChanged != null)
                {
                    // Tag is null for the Selection entry, so listeners receive null for it.
                    VSDDataObject dataObj = btn.Tag as VSDDataObject;
                    ToolboxSelectionChanged(dataObj);
                    // The selection is recorded, by data string or as null, only in record mode
                    // and only when ToolboxSelectionChanged has listeners.
                    if (_testService != null &&
                        _testService.TestMode == VSDTestMode.RECORD)
                    {
                        if (dataObj != null)
                            _testService.RecordEvent("SelectItem", dataObj.Data);
                        else
                            _testService.RecordEvent("SelectItem", null);
                    }
                }
            }
        }

        /// <summary>
        /// Selects a given item in the toobox
        /// </summary>
        /// <param name="iItemName">the name of the item to be selected</param>
        private void SelectItem(string iItemName)
        {
            // Selects by data string, with null meaning the Selection entry; unlike the mouse path
            // it records nothing, and an unknown name makes the dictionary lookup throw
            // KeyNotFoundException.
            ToolStripButton btn;
            if (iItemName == null)
            {
                btn = _selectionItem;
            }
            else
            {
                btn = _registeredItems[iItemName];
            }

            if (btn != _selectedToolboxItem)
            {
                _selectedToolboxItem.CheckState = CheckState.Unchecked;
                _selectedToolboxItem = btn;
                _selectedToolboxItem.CheckState = CheckState.Checked;
                if (ToolboxSelectionChanged != null)
                {
                    VSDDataObject dataObj = btn.Tag as VSDDataObject;
                    ToolboxSelectionChanged(dataObj);
                }
            }
        }

        /// <summary>
        /// Clears the toolbox
        /// </summary>
        public void ClearToolbox()
        {
            // Clearing the items also removes every category label; the same _selectionItem object
            // is added back, so its handlers stay attached.
            _toolboxItemsBar.Items.Clear();
            _toolboxItemsBar.Items.Add(_selectionItem);
            // ToolboxSelectionChanged is not raised here.
            _selectedToolboxItem = _selectionItem;
            _selectedToolboxItem.CheckState = CheckState.Checked;
            _categories.Clear();
            _registeredItems.Clear();
        }

        /// <summary>
        /// Clears the toolbox selection
        /// </summary>
        public void ClearSelection()
        {
            // Does nothing when Selection is already checked; otherwise it checks Selection and
            // reports null to listeners.
            if (_selectedToolboxItem != _selectionItem)
            {
                _selectedToolboxItem.CheckState = CheckState.Unchecked;
                _selectedToolboxItem = _selectionItem;
                _selectedToolboxItem.CheckState = CheckState.Checked;
                if (ToolboxSelectionChanged != null)
                    ToolboxSelectionChanged(null);
            }
        }

        /// <summary>
        /// Sets up a test service, for handling automated UI tests
        /// </summary>
        /// <param name="iTestService">test service</param>
        public void SetTestService(VSDITestService iTestService)
        {
            // With no service set, drags always run and nothing is recorded.
            _testService = iTestService;
        }

        /// <summary>
        /// Clears the test service
        /// </summary>
        public void RemoveTestService()
        {
            _testService = null;
        }
    }
}
