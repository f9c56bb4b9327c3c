using System;
using System.ComponentModel;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    /// <summary>
    /// An object to show in the properties window, with a property and an event
    /// </summary>
    public class Widget : Component
    {
        /// <summary>
        /// A plain property, for the tests that set a value on every selected object.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// The accessors keep no handlers; the event exists so that descriptors and event binding
        /// can find it.
        /// </summary>
        public event EventHandler Click
        {
            add { }
            remove { }
        }

        private string _text;
    }
}
