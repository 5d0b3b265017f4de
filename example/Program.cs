#:project ../src/NinjectController.csproj
#:property PublishAot=false
using Ninject;
using Ninject.Modules;
using Plugin.App.DependencyInjection.Controllers;

var first = new M("first");
var controller = new NinjectController(first);
Console.WriteLine(controller.Kernel.Get<string>());
controller.SetModule(new M("other"));
Console.WriteLine(controller.Kernel.Get<string>());
controller.ResetModule();
Console.WriteLine(controller.Kernel.Get<string>());
controller.Dispose();
Console.WriteLine(first.IsDisposed);

class M(string value) : NinjectModule
{
    public override void Load() => Bind<string>().ToConstant(value);
}
