/*
 * Acts both as the event binding service and as the dictionary service it is registered under, so
 * bound method names land in its own hashtable. It names new handlers after the component's site
 * and the event, and treats every string stored so far as an existing handler. It counts requests
 * to show a handler's code instead of opening an editor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    /// <summary>
    /// The caller's part: an event binding service keeping the bindings in its own dictionary,
    /// whose existing handlers are the method names bound so far
    /// </summary>
    class TestEventBindingService : EventBindingService, IDictionaryService
    {
        public int ShownCode
        {
            get { return _shownCode; }
        }

        private Hashtable _values = new Hashtable();
        private int _shownCode;

        public TestEventBindingService(IServiceProvider iServices)
            : base(iServices)
        {
        }

        protected override string CreateUniqueMethodName(IComponent iComponent, EventDescriptor iEvent)
        {
            // A component sited as first gives first_Click for its Click event.
            return iComponent.Site.Name + "_" + iEvent.Name;
        }

        protected override ICollection GetCompatibleMethods(EventDescriptor iEvent)
        {
            ArrayList methods = new ArrayList();
            foreach (object value in _values.Values)
            {
                if (value is string)
                    methods.Add(value);
            }
            return methods;
        }

        protected override bool ShowCode()
        {
            return false;
        }

        protected override bool ShowCode(int iLineNumber)
        {
            return false;
        }

        protected override bool ShowCode(IComponent iComponent, EventDescriptor iEvent, string iMethodName)
        {
            // Counted so that a test can tell how many times a handler's code was asked for.
            _shownCode++;
            return true;
        }

        /// <summary>
        /// Linear search that returns the first key holding an equal value, or null.
        /// </summary>
        public object GetKey(object iValue)
        {
            foreach (DictionaryEntry entry in _values)
            {
                if (Equals(entry.Value, iValue))
                    return entry.Key;
            }
            return null;
        }

        public object GetValue(object iKey)
        {
            return _values[iKey];
        }

        public void SetValue(object iKey, object iValue)
        {
            _values[iKey] = iValue;
        }
    }
}
