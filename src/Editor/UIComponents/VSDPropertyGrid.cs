/*
 * Extends the standard property grid with a design-time site, an events tab, a way to set a
 * property or event by name on every selected object, and recording of user edits to a test
 * service. SetServiceProvider installs a VSDPropertyGridSite over the given provider, which is how
 * the grid reaches design-time services, and ShowEvents refreshes the events tab after a selection
 * change. ChangePropertyValue first tries ordinary properties, then falls back to event properties
 * obtained from each component's IEventBindingService, and opens handler code when the named
 * handler is not an existing compatible method. OnPropertyValueChanged reports each edit made
 * through the grid to the test service when one is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents
{
    class VSDPropertyGrid : PropertyGrid, VSDITestServiceUser
    {
        /// <summary>
        /// Null unless a test service is set; while it is null, edits are not recorded.
        /// </summary>
        private VSDITestService _testService;

        public VSDPropertyGrid()
            : base()
        {
        }

        /// <summary>
        /// Sets the value of a property for all selected objects
        /// </summary>
        /// <param name="iPropertyName">the property name</param>
        /// <param name="iValue">the new value</param>
        internal void ChangePropertyValue(
            String iPropertyName,
            Object iValue)
        {
            // The name is resolved separately for each selected object, so objects of different
            // types can each match it as a property or as an event.
            object[] selectedObjects = SelectedObjects;
            for (int index = 0; index < selectedObjects.Length; ++index)
            {
                Object selectedObject = selectedObjects[index];
                PropertyDescriptorCollection properties =
                        TypeDescriptor.GetProperties(selectedObject);
                bool found = false;
                // Matching is by exact, case-sensitive descriptor name; the first match is set and
                // the search stops.
                foreach (PropertyDescriptor property in properties)
                {
                    if (property.Name == iPropertyName)
                    {
                        property.SetValue(selectedObject, iValue);
                        found = true;
                        break;
                    }
                }
                // A name that is not a plain property is looked up among the event properties of
                // the binding service, so a handler name can be assigned like a property value.
                if (!found)
                {
                    // Try with the events
                    EventDescriptorCollection events =
                            TypeDescriptor.GetEvents(selectedObject);
                    // This path needs the object to be an IComponent whose site provides an
                    // IEventBindingService.
                    IComponent component = (IComponent)selectedObject;
                    IEventBindingService eventSvc =
                            (IEventBindingService)
                                    component.Site.GetService(
                                            typeof(IEventBindingService));
                    PropertyDescriptorCollection eventProperties =
                            eventSvc.GetEventProperties(events);

                    foreach (PropertyDescriptor eventProperty in eventProperties)
                    {
                        if (eventProperty.Name == iPropertyName)
                        {
                            EventDescriptor evtDescr =
                                    eventSvc.GetEvent(eventProperty);
                            // The compatible methods are the existing handler names that fit the
                            // event's signature, and iValue is compared against them as a string.
                            ICollection methods =
                                    eventSvc.GetCompatibleMethods(evtDescr);

                            bool handlerFound = false;
                            foreach (string method in methods)
                            {
                                if (method == (string)iValue)
                                {
                                    handlerFound = true;
                                    break;
                                }
                            }
                            // The value is assigned whether or not a matching method already
                            // exists.
                            eventProperty.SetValue(selectedObject, iValue);
                            // When no existing method has that name, ShowCode is asked to show the
                            // code for this event on this component.
                            if (!handlerFound)
                            {
                                eventSvc.ShowCode(component, evtDescr);
                            }
                            found = true;
                            break;
                        }
                    }
                    // The exception is thrown at the first object where the name matches neither a
                    // property nor an event, and objects earlier in the array have already been
                    // changed by then.
                    if (!found)
                    {
                        throw new Exception("The property " + iPropertyName + " doesn't exist for the selected object");
                    }
                }
            }
        }

        /// <summary>
        /// Handles that the properties value is changed
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            // Records the label and the new value of the changed grid item before the base class
            // raises PropertyValueChanged.
            if (_testService != null)
                _testService.RecordEvent("ChangePropertyValue", e.ChangedItem.Label, e.ChangedItem.Value);

            base.OnPropertyValueChanged(e);
        }

        /// <summary>
        /// Sets the service provider. This is required to make the property grid work.
        /// </summary>
        /// <param name="iServiceProvider">the service provider</param>
        internal void SetServiceProvider(IServiceProvider iServiceProvider)
        {
            // A null provider is ignored and leaves the grid without a site or events tab; a later
            // call with a non-null provider replaces the site.
            if (iServiceProvider != null)
            {
                // The site reports design mode and forwards every GetService call to the given
                // provider.
                Site = new VSDPropertyGridSite(this, iServiceProvider);
                PropertyTabs.AddTabType(typeof(EventsTab));
                ShowEventsButton(true);
            }
        }

        /// <summary>
        /// Force the grid to show the events
        /// </summary>
        internal void ShowEvents()
        {
            ShowEventsButton(true);
            // RefreshTabs with Component scope rebuilds the tabs that depend on the selected
            // components, such as the events tab.
            RefreshTabs(PropertyTabScope.Component);
        }
    
        /// <summary>
        /// Sets up a test service, for handling automated UI tests
        /// </summary>
        /// <param name="iTestService">test service</param>
        public void SetTestService(VSDITestService iTestService)
        {
            // Replaces any earlier test service; RemoveTestService sets it back to null.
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
