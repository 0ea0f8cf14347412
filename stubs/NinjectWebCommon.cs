// Stand-in for Ninject.Web.Common and Ninject.MVC5, which no registry here serves: only what
// App_Start/NinjectWebCommon.cs uses, written for this site.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Ninject;
using Ninject.Activation.Caching;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        /// <summary>
        /// A second call here replaces the shared kernel, whereas Ninject's own Bootstrapper throws
        /// an InvalidOperationException when it is already initialized.
        /// </summary>
        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(new KernelResolver(kernel));
        }

        public void ShutDown()
        {
            if (kernel != null) { kernel.Dispose(); kernel = null; }
        }

        private class KernelResolver : IDependencyResolver
        {
            private readonly IKernel kernel;
            public KernelResolver(IKernel kernel) { this.kernel = kernel; }
            public object GetService(Type serviceType) { return kernel.TryGet(serviceType); }
            public IEnumerable<object> GetServices(Type serviceType) { return kernel.GetAll(serviceType); }
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            foreach (var module in new Bootstrapper().Kernel.GetAll<IHttpModule>())
            {
                module.Init(context);
            }
        }

        public void Dispose() { }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;
        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel) { this.lazyKernel = lazyKernel; }
        public void Init(HttpApplication context) { lazyKernel().Inject(context); }
        public void Dispose() { }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) =>
            {
                var kernel = new Bootstrapper().Kernel;
                if (kernel != null) kernel.Components.Get<ICache>().Clear(HttpContext.Current);
            };
        }

        public void Dispose() { }
    }
}
