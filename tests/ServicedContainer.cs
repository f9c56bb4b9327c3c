using System;
using System.ComponentModel;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    /// <summary>
    /// The caller's part: a container whose components' sites give the caller's services
    /// </summary>
    class ServicedContainer : Container
    {
        private IServiceProvider _services;

        public ServicedContainer(IServiceProvider iServices)
        {
            _services = iServices;
        }

        /// <summary>
        /// The caller's services come first; the container's own services, such as IContainer, are
        /// the fallback. Sites created by Container ask this method.
        /// </summary>
        protected override object GetService(Type iServiceType)
        {
            object service = _services.GetService(iServiceType);
            if (service == null)
                service = base.GetService(iServiceType);
            return service;
        }
    }
}
