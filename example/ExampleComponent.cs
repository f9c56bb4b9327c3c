/*
 * Gives each dropped component its own class name in the properties window and leaves all other
 * type information to the default reflection-based description. Each ICustomTypeDescriptor member
 * except GetClassName and GetPropertyOwner forwards to TypeDescriptor with noCustomTypeDesc set to
 * true. That flag skips this instance's custom descriptor, so the calls don't loop back into these
 * same methods.
 */
using System;
using System.ComponentModel;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Example
{
    /// <summary>
    /// Component made by dropping a tool on the design panel; its class name is the tool's name
    /// </summary>
    public class ExampleComponent : Component, ICustomTypeDescriptor
    {
        /// <summary>
        /// Text of the component
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        #region Non-public members

        private string _className;
        private string _text;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the component
        /// </summary>
        /// <param name="iClassName">class name shown in the properties window</param>
        public ExampleComponent(string iClassName)
        {
            _className = iClassName;
            // Starts empty rather than null, so the Text row begins blank.
            _text = "";
        }

        #endregion

        #region ICustomTypeDescriptor Members

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// Returns the tool name given at construction, such as Button, instead of the CLR type
        /// name.
        /// </summary>
        public string GetClassName()
        {
            return _className;
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type iEditorBaseType)
        {
            return TypeDescriptor.GetEditor(this, iEditorBaseType, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] iAttributes)
        {
            return TypeDescriptor.GetEvents(this, iAttributes, true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(this, true);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] iAttributes)
        {
            return TypeDescriptor.GetProperties(this, iAttributes, true);
        }

        /// <summary>
        /// Edits made through any property descriptor apply to this instance itself.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor iProperty)
        {
            return this;
        }

        #endregion
    }
}
