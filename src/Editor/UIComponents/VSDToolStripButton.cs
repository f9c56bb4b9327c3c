using System;
using System.Windows.Forms;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;
using System.Drawing;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents
{
    /// <summary>
    /// Custom version of the toolstrip button, allowing to track the events more smoothly for the tests
    /// </summary>
    public class VSDToolStripButton : ToolStripButton, VSDITestServiceUser
    {
        private VSDITestService _testService;

        /// <summary>
        /// These events are raised after the base mouse handling and are suppressed in replay mode.
        /// The VSDOn* methods raise them regardless of mode.
        /// </summary>
        public event MouseEventHandler VSDMouseMove;
        public event MouseEventHandler VSDMouseDown;
        public event MouseEventHandler VSDMouseUp;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public VSDToolStripButton()
            : base()
        {
        }

        /// <summary>
        /// Constructor with a label
        /// </summary>
        /// <param name="iText">the label</param>
        public VSDToolStripButton(String iText)
            : base(iText)
        {
        }

        /// <summary>
        /// Constructor with a label and an icon
        /// </summary>
        /// <param name="iText">the label</param>
        /// <param name="image">the icon</param>
        public VSDToolStripButton(String iText, Image image)
            : base(iText, image)
        {
        }

        /// <summary>
        /// Handles mouse move event
        /// </summary>
        /// <param name="iMouseArgs">mouse event arguments</param>
        protected void VSDOnMouseMove(MouseEventArgs iMouseArgs)
        {
            // Raises the event directly, without recording and whatever the test mode.
            if (VSDMouseMove != null)
                VSDMouseMove(this, iMouseArgs);
        }

        /// <summary>
        /// Handles mouse down event
        /// </summary>
        /// <param name="iMouseArgs">mouse event arguments</param>
        protected void VSDOnMouseDown(MouseEventArgs iMouseArgs)
        {
            if (VSDMouseDown != null)
                VSDMouseDown(this, iMouseArgs);
        }

        /// <summary>
        /// Handles mouse up event
        /// </summary>
        /// <param name="iMouseArgs">mouse event arguments</param>
        protected void VSDOnMouseUp(MouseEventArgs iMouseArgs)
        {
            if (VSDMouseUp != null)
                VSDMouseUp(this, iMouseArgs);
        }

        /// <summary>
        /// Override of on mouse move to retrieve the test events
        /// </summary>
        /// <param name="iMouseArgs">mouse event arguments</param>
        protected override void OnMouseMove(MouseEventArgs iMouseArgs)
        {
            if (_testService != null)
            {
                // The event is recorded in every test mode, before the base handling.
                _testService.RecordEvent("VSDOnMouseMove", iMouseArgs);
            }

            base.OnMouseMove(iMouseArgs);

            // In replay mode the base MouseMove event still fires, but VSDMouseMove is left to
            // VSDOnMouseMove.
            if (_testService != null &&
                _testService.TestMode == VSDTestMode.REPLAY)
            {
                return;
            }

            if (VSDMouseMove != null)
                VSDMouseMove(this, iMouseArgs);
        }

        /// <summary>
        /// Override of on mouse down to retrieve the test events
        /// </summary>
        /// <param name="iMouseArgs">mouse event arguments</param>
        protected override void OnMouseDown(MouseEventArgs iMouseArgs)
        {
            if (_testService != null)
            {
                _testService.RecordEvent("VSDOnMouseDown", iMouseArgs);
            }

            base.OnMouseDown(iMouseArgs);

            // Same rule as for mouse move: in replay mode only VSDOnMouseDown raises VSDMouseDown.
            if (_testService != null &&
                _testService.TestMode == VSDTestMode.REPLAY)
            {
                return;
            }

            if (VSDMouseDown != null)
                VSDMouseDown(this, iMouseArgs);
        }

        /// <summary>
        /// Override of on mouse up to retrieve the test events
        /// </summary>
        /// <param name="iMouseArgs">mouse event arguments</param>
        protected override void OnMouseUp(MouseEventArgs iMouseArgs)
        {
            if (_testService != null)
            {
                _testService.RecordEvent("VSDOnMouseUp", iMouseArgs);
            }

            base.OnMouseUp(iMouseArgs);

            // Same rule as for mouse move: in replay mode only VSDOnMouseUp raises VSDMouseUp.
            if (_testService != null &&
                _testService.TestMode == VSDTestMode.REPLAY)
            {
                return;
            }

            if (VSDMouseUp != null)
                VSDMouseUp(this, iMouseArgs);
        }

        /// <summary>
        /// Sets up a test service, for handling automated UI tests
        /// </summary>
        /// <param name="iTestService">test service</param>
        public void SetTestService(VSDITestService iTestService)
        {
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
