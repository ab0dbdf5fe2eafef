// Stand-in for ABP's ITransientDependency: marks a class that the module loader registers as transient.
namespace Volo.Abp.DependencyInjection;

public interface ITransientDependency
{
}
