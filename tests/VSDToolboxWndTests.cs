/*
 * Exercises VSDToolboxWnd through the ToolStrip held as its first control, whose first item is a
 * Selection entry meaning no tool. Tools get lower-case data so that recorded events can be told
 * apart from display names. The tests cover item order, picking by mouse down with its events and
 * recording, replaying a pick by data, and clearing.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;
using com.quavanex.dsxdev.codegen.Infra.Tools;
using Xunit;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    public class VSDToolboxWndTests
    {
        private VSDToolboxWnd _toolbox = new VSDToolboxWnd();
        private List<VSDDataObject> _picked = new List<VSDDataObject>();

        public VSDToolboxWndTests()
        {
            _toolbox.ToolboxSelectionChanged += delegate(VSDDataObject iItem) { _picked.Add(iItem); };
        }

        private void AddTool(string iName, string iCategory)
        {
            _toolbox.AddItem(new VSDToolboxItem(iName, iCategory, "A " + iName, null, new VSDDataObject(iName.ToLower())));
        }

        private ToolStripItemCollection Items
        {
            get { return ((ToolStrip)_toolbox.Controls[0]).Items; }
        }

        /// <summary>
        /// Reaches the protected OnMouseDown by reflection, as a real press would.
        /// </summary>
        private void MouseDown(int iIndex)
        {
            Replay.Call(Items[iIndex], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        [Fact]
        public void AddItemListsToolsAToZUnderTheirCategory()
        {
            AddTool("Label", "Controls");
            AddTool("Timer", "Components");
            AddTool("Button", "Controls");
            AddTool("Apple", "Controls");
            AddTool("Clock", "Components");

            List<string> texts = new List<string>();
            foreach (ToolStripItem item in Items)
                texts.Add(item.Text);
            // Categories keep the order of their first tool, so Controls comes before Components,
            // and tools within each category are sorted by name under its heading.
            Assert.Equal("Selection Controls Apple Button Label Components Clock Timer", string.Join(" ", texts));
            // Index 6 is Clock, after Selection, Controls, Apple, Button, Label and Components;
            // its tooltip is its description.
            Assert.Equal("A Clock", Items[6].ToolTipText);
        }

        [Fact]
        public void MouseDownPicksAToolAndRecordsIt()
        {
            AddTool("Button", "Controls");
            AddTool("Label", "Controls");
            RecordingTestService service = new RecordingTestService(VSDTestMode.RECORD);
            _toolbox.SetTestService(service);

            // With Button and Label added, index 2 is Button and index 3 is Label, and each item's
            // Tag is the data object reported on a pick.
            MouseDown(2);
            MouseDown(3);
            Assert.True(((ToolStripButton)Items[3]).Checked);
            Assert.False(((ToolStripButton)Items[2]).Checked);
            MouseDown(0);
            Assert.True(((ToolStripButton)Items[0]).Checked);
            // Pressing Selection again while it is already checked raises and records nothing, as
            // the three-entry lists below show.
            MouseDown(0);

            Assert.Equal(new object[] { Items[2].Tag, Items[3].Tag, null }, _picked);
            Assert.Equal(new string[] { "SelectItem button", "SelectItem label", "SelectItem" }, service.Events);

            MouseDown(2);
            _toolbox.ClearSelection();
            Assert.True(((ToolStripButton)Items[0]).Checked);
            Assert.False(((ToolStripButton)Items[2]).Checked);
            // ClearSelection goes back to Selection and reports null as the fifth pick.
            Assert.Null(_picked[4]);
        }

        [Fact]
        public void SelectItemReplaysAPickAndClearToolboxLeavesSelection()
        {
            AddTool("Button", "Controls");
            AddTool("Label", "Controls");

            Replay.Call(_toolbox, "SelectItem", "label");
            Assert.True(((ToolStripButton)Items[3]).Checked);
            Replay.Call(_toolbox, "SelectItem", (string)null);
            Assert.True(((ToolStripButton)Items[0]).Checked);
            Assert.Equal(new object[] { Items[3].Tag, null }, _picked);

            _toolbox.ClearToolbox();
            Assert.Equal("Selection", ((ToolStripItem)Assert.Single(Items)).Text);
            // After ClearToolbox the data is no longer found, and the lookup's
            // KeyNotFoundException reaches the caller wrapped by reflection.
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(delegate { Replay.Call(_toolbox, "SelectItem", "label"); });
            Assert.IsType<KeyNotFoundException>(error.InnerException);
        }
    }
}
