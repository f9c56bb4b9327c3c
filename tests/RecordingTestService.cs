/*
 * Keeps each recorded event as one line, in call order: the name, then each argument's text after
 * a space, so RecordEvent("SelectItem", "label") stores "SelectItem label". The mode is only
 * reported back.
 */
using System.Collections.Generic;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    /// <summary>
    /// The caller's part: a test service keeping each recorded event as a line "name arg1 arg2"
    /// </summary>
    class RecordingTestService : VSDITestService
    {
        public VSDTestMode TestMode
        {
            get { return _testMode; }
        }

        public List<string> Events
        {
            get { return _events; }
        }

        private VSDTestMode _testMode;
        private List<string> _events = new List<string>();

        public RecordingTestService(VSDTestMode iTestMode)
        {
            _testMode = iTestMode;
        }

        public void RecordEvent(string iEventName, params object[] iArgs)
        {
            string line = iEventName;
            // An explicitly passed null array gives the bare name.
            if (iArgs != null)
            {
                foreach (object arg in iArgs)
                    line += " " + arg;
            }
            _events.Add(line);
        }
    }
}
