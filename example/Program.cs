/*
 * Builds a controller from one module, swaps in a second, resets back, and prints the kernel's
 * bound string after each step.
 */
#:project ../src/NinjectController.csproj
#:property PublishAot=false
using Ninject;
using Ninject.Modules;
using Plugin.App.DependencyInjection.Controllers;

var controller = new NinjectController(new M("first"));
// Reads controller.Kernel on every call, so each print reflects whichever kernel is current.
void Show() => Console.WriteLine(controller.Kernel.Get<string>());
Show();
controller.SetModule(new M("other"));
Show();
controller.ResetModule();
Show();
controller.Dispose();

class M(string value) : NinjectModule
{
    public override void Load() => Bind<string>().ToConstant(value);
}
