/*
 * Drives a VSDPropertiesWnd through its two child controls, the combo box at index 0 and the
 * property grid at index 1, with two Widget objects as the selectable set. The tests check how a
 * selection is shown and that a pick in the combo reaches the grid and raises
 * SelectedObjectChanged. They also check that grid edits are recorded and replayed on every
 * selected object, and that a service provider brings in the events tab. xUnit creates a new
 * instance per test, so each test starts with a fresh window and widgets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using com.quavanex.dsxdev.codegen.Infra.Interfaces;
using Xunit;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    public class VSDPropertiesWndTests
    {
        private VSDPropertiesWnd _window = new VSDPropertiesWnd();
        private Widget _first = new Widget();
        private Widget _second = new Widget();

        private ComboBox Combo
        {
            get { return (ComboBox)_window.Controls[0]; }
        }

        private PropertyGrid Grid
        {
            get { return (PropertyGrid)_window.Controls[1]; }
        }

        /// <summary>
        /// Whatever is selected, both widgets are offered as selectable.
        /// </summary>
        private void Select(params object[] iSelected)
        {
            _window.ChangeSelection(new VSDSelectedObjects(iSelected, new object[] { _first, _second }));
        }

        [Fact]
        public void ChangeSelectionShowsTheSelectedObjectsAndListsTheSelectableOnes()
        {
            Select(_second);
            Assert.Equal(new object[] { _second }, Grid.SelectedObjects);
            Assert.Equal(new object[] { _first, _second }, Combo.Items.Cast<object>());
            Assert.Same(_second, Combo.SelectedItem);

            Select(_first, _second);
            Assert.Equal(new object[] { _first, _second }, Grid.SelectedObjects);
            // With two objects selected, the combo shows no single item.
            Assert.Null(Combo.SelectedItem);

            // An empty selection clears the grid but keeps the selectable list, while a null
            // selection clears both.
            Select();
            Assert.Empty(Grid.SelectedObjects);
            Assert.Equal(2, Combo.Items.Count);

            _window.ChangeSelection(null);
            Assert.Empty(Grid.SelectedObjects);
            Assert.Empty(Combo.Items);
        }

        [Fact]
        public void PickingAnotherObjectInTheComboShowsIt()
        {
            object sender = null;
            _window.SelectedObjectChanged += delegate(object iSender, EventArgs iArgs) { sender = iSender; };
            Select(_second);
            // Changing the selection from code raises no SelectedObjectChanged.
            Assert.Null(sender);

            Combo.SelectedItem = _first;
            Assert.Same(_first, Grid.SelectedObject);
            Assert.Same(Grid, sender);
        }

        [Fact]
        public void AValueEditedInTheGridIsRecorded()
        {
            RecordingTestService service = new RecordingTestService(VSDTestMode.RECORD);
            ((VSDITestServiceUser)Grid).SetTestService(service);
            Select(_first);

            // The test relies on Text, the Widget's only browsable property, being the selected
            // grid item.
            GridItem text = Grid.SelectedGridItem;
            text.PropertyDescriptor.SetValue(_first, "Hello");
            // Calls the protected handler by reflection, as a grid edit would. It records the
            // property name and new value under the name of the replay method.
            Replay.Call(Grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(text, null));
            Assert.Equal(new string[] { "ChangePropertyValue Text Hello" }, service.Events);
        }

        [Fact]
        public void ChangePropertyValueSetsAPropertyOrBindsAnEventOnEverySelectedObject()
        {
            ServiceContainer services = new ServiceContainer();
            TestEventBindingService binding = new TestEventBindingService(services);
            services.AddService(typeof(IEventBindingService), binding);
            services.AddService(typeof(IDictionaryService), binding);
            // The container hands the services to the widgets' sites, where the binding service
            // stores each component's handler names.
            ServicedContainer container = new ServicedContainer(services);
            container.Add(_first, "first");
            container.Add(_second, "second");
            Select(_first, _second);

            Replay.Call(Grid, "ChangePropertyValue", "Text", "Hello");
            Assert.Equal("Hello", _first.Text);
            Assert.Equal("Hello", _second.Text);

            // Binding an event by its name sets the handler on both widgets but asks for the code
            // only once.
            Replay.Call(Grid, "ChangePropertyValue", "Click", "first_Click");
            PropertyDescriptor click = ((IEventBindingService)binding).GetEventProperty(TypeDescriptor.GetEvents(_first)["Click"]);
            Assert.Equal("first_Click", click.GetValue(_first));
            Assert.Equal("first_Click", click.GetValue(_second));
            Assert.Equal(1, binding.ShownCode);

            // An unknown property name fails, and reflection wraps the error in
            // TargetInvocationException.
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(delegate { Replay.Call(Grid, "ChangePropertyValue", "Size", 3); });
            Assert.Contains("Size", error.InnerException.Message);
        }

        [Fact]
        public void SetServiceProviderAddsTheEventsTabAndHandsServicesOn()
        {
            ServiceContainer services = new ServiceContainer();
            ArrayList service = new ArrayList();
            services.AddService(typeof(ArrayList), service);
            _window.SetServiceProvider(services);

            Assert.Contains(Grid.PropertyTabs.Cast<object>(), delegate(object iTab) { return iTab is EventsTab; });
            Assert.Same(service, Grid.Site.GetService(typeof(ArrayList)));
        }
    }
}
