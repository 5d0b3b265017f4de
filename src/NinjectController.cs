/*
 * Holds a Ninject kernel built from a module and lets callers rebuild it, disposing the previous
 * kernel each time; disposal releases the current kernel and the module passed to the constructor.
 */
using System;
using Ninject;
using Ninject.Modules;

namespace Plugin.App.DependencyInjection.Controllers
{
    public class NinjectController : IDisposable
    {
        public IKernel Kernel { get; private set; }
        /// <summary>
        /// Set only in the constructor; SetModule does not replace it, so ResetModule after
        /// SetModule rebuilds from this original module.
        /// </summary>
        private readonly NinjectModule Module;

        public NinjectController(NinjectModule module)
        {
            Module = module;
            ResetModule();
        }

        /// <summary>
        /// Обновляет зависимости в случае аварии при инициализации плагина
        /// </summary>
        public void ResetModule()
        {
            // The null check covers the first call from the constructor, when no kernel exists
            // yet.
            Kernel?.Dispose();
            Kernel = new StandardKernel(Module);
        }

        /// <summary>
        /// Обновляет зависимости в случае аварии при инициализации плагина
        /// </summary>
        /// <param name="ninjectModule"></param>
        public void SetModule(NinjectModule ninjectModule)
        {
            Kernel?.Dispose();
            Kernel = new StandardKernel(ninjectModule);
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Kernel?.Dispose();
                Module?.Dispose();
            }
        }

        ~NinjectController()
        {
            // The finalizer passes false, so it releases nothing.
            Dispose(false);
        }

        #endregion
    }
}
