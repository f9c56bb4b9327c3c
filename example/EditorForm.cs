/*
 * Builds an editor window from a toolbox, a drop-enabled design panel and a properties window, and
 * connects them through drag and drop. Each tool carries its own name as data. Dropping a tool on
 * the panel makes an ExampleComponent with that class name, adds it to a shared container under a
 * numbered name and selects it in the properties window, which lists every component dropped so
 * far. Picking a tool puts its name in the title bar, and the tool strip button clears the pick.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;
using com.quavanex.dsxdev.codegen.Infra.Tools;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Example
{
    /// <summary>
    /// Example editor: the toolbox on the left, a design panel in the middle, the properties window on the right
    /// </summary>
    public class EditorForm : Form
    {
        private VSDToolboxWnd _toolbox;
        private VSDPropertiesWnd _properties;
        private Container _components;
        private Dictionary<string, int> _counts;

        /// <summary>
        /// Constructor of the form
        /// </summary>
        public EditorForm()
        {
            Text = "Editor example";
            ClientSize = new Size(800, 450);
            _components = new Container();
            _counts = new Dictionary<string, int>();

            // This panel is added first on purpose. WinForms docks controls in reverse order of
            // addition, so the tool strip, properties window and toolbox claim their edges before
            // this Fill panel takes the rest.
            Panel designPanel = new Panel();
            designPanel.Dock = DockStyle.Fill;
            designPanel.BackColor = Color.White;
            designPanel.AllowDrop = true;
            designPanel.DragEnter += new DragEventHandler(DesignPanel_DragEnter);
            designPanel.DragDrop += new DragEventHandler(DesignPanel_DragDrop);
            Controls.Add(designPanel);

            _toolbox = new VSDToolboxWnd();
            _toolbox.Dock = DockStyle.Left;
            _toolbox.Width = 150;
            AddTool("Button", "Controls");
            AddTool("Label", "Controls");
            AddTool("TextBox", "Controls");
            AddTool("Timer", "Components");
            _toolbox.ToolboxSelectionChanged += new ToolboxSelectionHandler(Toolbox_SelectionChanged);
            Controls.Add(_toolbox);

            _properties = new VSDPropertiesWnd();
            _properties.Dock = DockStyle.Right;
            _properties.Width = 250;
            Controls.Add(_properties);

            ToolStrip toolStrip = new ToolStrip();
            VSDToolStripButton clearButton = new VSDToolStripButton("Clear selection");
            clearButton.VSDMouseUp += new MouseEventHandler(ClearButton_MouseUp);
            toolStrip.Items.Add(clearButton);
            Controls.Add(toolStrip);
        }

        /// <summary>
        /// Adds a tool to the toolbox, its data being its name
        /// </summary>
        /// <param name="iName">name of the tool</param>
        /// <param name="iCategory">category of the tool</param>
        private void AddTool(string iName, string iCategory)
        {
            // The data object holds only the name. The drop handler turns it into the component's
            // class name and the selection handler puts it in the title.
            _toolbox.AddItem(new VSDToolboxItem(iName, iCategory, "Drag to add a " + iName, null, new VSDDataObject(iName)));
        }

        private void Toolbox_SelectionChanged(VSDDataObject iItem)
        {
            // The title is reset before appending so that picks don't pile up, and a null item
            // means the pick was cleared, which leaves the plain title.
            Text = "Editor example";
            if (iItem != null)
                Text += ": " + iItem.Data;
        }

        private void ClearButton_MouseUp(object sender, MouseEventArgs e)
        {
            _toolbox.ClearSelection();
        }

        private void DesignPanel_DragEnter(object sender, DragEventArgs e)
        {
            // Only a drag carrying a VSDDataObject gets Copy; any other drag keeps the effect
            // None, so the panel refuses it and DragDrop can cast without checking.
            if (e.Data.GetDataPresent(typeof(VSDDataObject)))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Adds a component for the dropped tool, and selects it
        /// </summary>
        /// <param name="sender">the design panel</param>
        /// <param name="e">drop arguments</param>
        private void DesignPanel_DragDrop(object sender, DragEventArgs e)
        {
            VSDDataObject tool = (VSDDataObject)e.Data.GetData(typeof(VSDDataObject));
            int count;
            // TryGetValue leaves count at 0 for a tool not seen yet, so the first Button becomes
            // button1, the next button2, and the first Label label1.
            _counts.TryGetValue(tool.Data, out count);
            count++;
            _counts[tool.Data] = count;

            ExampleComponent component = new ExampleComponent(tool.Data);
            // Adding with a name sites the component, and the per-tool numbering keeps the names
            // distinct within the container.
            _components.Add(component, tool.Data.ToLower() + count);
            // Only the new component is selected, while the container's whole component list is
            // passed as the selectable set.
            _properties.ChangeSelection(new VSDSelectedObjects(new object[] { component }, _components.Components));
        }
    }
}
