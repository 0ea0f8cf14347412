/*
 * Builds the Ninject dependency-injection kernel when the web application starts, and tears it
 * down through Stop. PreApplicationStartMethod makes ASP.NET call Start before the application
 * starts. Start registers the per-request and Ninject HTTP modules, then hands CreateKernel to the
 * bootstrapper, which calls it to build the kernel.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Http;
using Ralleria.Models;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using Ninject;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Web.Common;

[assembly: PreApplicationStartMethod(typeof(Ralleria.App_Start.NinjectWebCommon), "Start")]

namespace Ralleria.App_Start
{
    public static class NinjectWebCommon
    {
        private static readonly Bootstrapper bootstrapper = new Bootstrapper();
        public static void Start()
        {
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            bootstrapper.Initialize(CreateKernel);
        }

        public static void Stop()
        {
            bootstrapper.ShutDown();
        }

        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // Disposes the half-built kernel before rethrowing, so a failed registration does
                // not leave it alive.
                kernel.Dispose();
                throw;
            }
        }



        /// <summary>
        /// Load your modules or register your services here!
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        private static void RegisterServices(IKernel kernel)
        {
            // AdminController receives AdminRepository through its constructor from this binding.
            kernel.Bind<IAdminRepository>().To<AdminRepository>();
        }
    }
}
