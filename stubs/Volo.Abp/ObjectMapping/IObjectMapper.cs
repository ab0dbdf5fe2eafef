// Stand-in for ABP's IObjectMapper: maps one object to a new or an existing other.
namespace Volo.Abp.ObjectMapping;

public interface IObjectMapper
{
    TDestination Map<TSource, TDestination>(TSource source);

    TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
}
