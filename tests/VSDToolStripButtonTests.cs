/*
 * Checks the VSDToolStripButton mouse hooks through its protected handlers. In record mode,
 * OnMouseDown, OnMouseMove and OnMouseUp raise the matching VSD events and record a VSDOn call
 * with the event arguments; once the service is removed they still raise but record nothing. In
 * replay mode the On handlers only record. The VSDOn methods named in the record then raise the
 * events without recording again.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;
using Xunit;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    public class VSDToolStripButtonTests
    {
        private VSDToolStripButton _button = new VSDToolStripButton("Clear selection");
        private List<string> _raised = new List<string>();
        /// <summary>
        /// Left button, one click, at 2,2 with no wheel delta; its ToString is the text each
        /// recorded line ends with.
        /// </summary>
        private MouseEventArgs _click = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);

        public VSDToolStripButtonTests()
        {
            _button.VSDMouseDown += delegate(object iSender, MouseEventArgs iArgs) { _raised.Add("Down"); };
            _button.VSDMouseMove += delegate(object iSender, MouseEventArgs iArgs) { _raised.Add("Move"); };
            _button.VSDMouseUp += delegate(object iSender, MouseEventArgs iArgs) { _raised.Add("Up"); };
        }

        private void Press(string iPrefix)
        {
            Replay.Call(_button, iPrefix + "MouseDown", _click);
            Replay.Call(_button, iPrefix + "MouseMove", _click);
            Replay.Call(_button, iPrefix + "MouseUp", _click);
        }

        private string[] Recorded(string iAction)
        {
            // Matches RecordingTestService's format: the method name, then the argument's text.
            return new string[] { "VSDOnMouseDown " + iAction, "VSDOnMouseMove " + iAction, "VSDOnMouseUp " + iAction };
        }

        [Fact]
        public void MouseActionsAreRaisedAndRecorded()
        {
            RecordingTestService service = new RecordingTestService(VSDTestMode.RECORD);
            _button.SetTestService(service);
            Press("On");
            Assert.Equal(new string[] { "Down", "Move", "Up" }, _raised);
            Assert.Equal(Recorded(_click.ToString()), service.Events);

            _button.RemoveTestService();
            Press("On");
            Assert.Equal(6, _raised.Count);
            Assert.Equal(3, service.Events.Count);
        }

        [Fact]
        public void InReplayMouseActionsAreRecordedAndOnlyTheReplayRaisesThem()
        {
            RecordingTestService service = new RecordingTestService(VSDTestMode.REPLAY);
            _button.SetTestService(service);
            Press("On");
            Assert.Empty(_raised);
            Assert.Equal(Recorded(_click.ToString()), service.Events);

            Press("VSDOn");
            Assert.Equal(new string[] { "Down", "Move", "Up" }, _raised);
            Assert.Equal(3, service.Events.Count);
        }
    }
}
