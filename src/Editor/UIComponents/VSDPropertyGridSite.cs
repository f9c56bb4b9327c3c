/*
 * Gives the property grid a design-time site: it is named "Properties", always reports design
 * mode, has no container and passes every service request to the provider given at construction.
 * VSDPropertyGrid creates it in SetServiceProvider with itself as the component.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents
{
    /// <summary>
    /// Custom site for the property grid, required to set up the property grid
    /// </summary>
    class VSDPropertyGridSite : ISite
    {
        private VSDPropertyGrid _propertyGrid;
        private IServiceProvider _serviceProvider;

        #region Constructors

        public VSDPropertyGridSite(VSDPropertyGrid iPropertyGrid, IServiceProvider iServiceProvider)
        {
            _propertyGrid = iPropertyGrid;
            _serviceProvider = iServiceProvider;
        }

        #endregion

        #region ISite Members

        public IComponent Component
        {
            get { return _propertyGrid; }
        }

        public IContainer Container
        {
            get { return null; }
        }

        public bool DesignMode
        {
            get { return true; }
        }

        public string Name
        {
            get { return "Properties"; }
            // Renaming is ignored, so Name always stays "Properties".
            set { }
        }
        #endregion

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            // VSDPropertyGrid builds this site only with a non-null provider.
            return _serviceProvider.GetService(serviceType);
        }

        #endregion
    }
}
