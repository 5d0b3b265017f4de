/*
 * Tests the NinjectController lifecycle: the kernel built at construction, the kernel rebuilt from
 * a swapped module, the kernel rebuilt from the first module on reset, and which objects Dispose
 * releases. Each test builds its own controller from a small module that binds a string constant
 * and a singleton object.
 */
using Ninject;
using Ninject.Modules;
using Plugin.App.DependencyInjection.Controllers;
using Xunit;

public class NinjectControllerTests
{
    class M(string value) : NinjectModule
    {
        public override void Load()
        {
            Bind<string>().ToConstant(value);
            // The singleton lets a test detect that a reset built a fresh kernel rather than
            // keeping the old instance.
            Bind<object>().ToSelf().InSingletonScope();
        }
    }

    class Finalized : NinjectController
    {
        /// <summary>
        /// Calls Dispose(false), the path a finalizer takes, right after construction.
        /// </summary>
        public Finalized(NinjectModule module) : base(module) { Dispose(false); }
    }

    [Fact]
    public void ConstructionBuildsKernel() => Assert.Equal("a", new NinjectController(new M("a")).Kernel.Get<string>());

    [Fact]
    public void SetModuleBuildsFromOtherModule()
    {
        var controller = new NinjectController(new M("a"));
        controller.SetModule(new M("b"));
        Assert.Equal("b", controller.Kernel.Get<string>());
    }

    [Fact]
    public void ResetModuleRebuildsFromFirstModule()
    {
        var controller = new NinjectController(new M("a"));
        var before = controller.Kernel.Get<object>();
        controller.SetModule(new M("b"));
        controller.ResetModule();
        Assert.Equal("a", controller.Kernel.Get<string>());
        Assert.NotSame(before, controller.Kernel.Get<object>());
    }

    [Fact]
    public void DisposeReleasesFirstModuleOnly()
    {
        M first = new M("a"), other = new M("b");
        var controller = new NinjectController(first);
        controller.SetModule(other);
        controller.Dispose();
        Assert.True(first.IsDisposed);
        Assert.True(((KernelBase)controller.Kernel).IsDisposed);
        // The module passed to SetModule is expected to stay undisposed and remain the caller's
        // responsibility.
        Assert.False(other.IsDisposed);
    }

    [Fact]
    public void FinalizerPathLeavesModule()
    {
        var module = new M("a");
        new Finalized(module);
        Assert.False(module.IsDisposed);
    }
}
