/*
 * Maps an object to a new instance of another type with AutoMapper, building a fresh configuration
 * holding only this one map on every call; a null source returns null.
 */
using AutoMapper;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class ActionExtension
    {
        public static TDestination MapTo<TSource, TDestination>(this TSource source) where TSource : class where TDestination : class
        {
            if (source == null) return default(TDestination);

            var mapConfig = new MapperConfiguration(cfg => cfg.CreateMap<TSource, TDestination>());
            var mapper = mapConfig.CreateMapper();
            
            return mapper.Map<TDestination>(source);
        }
    }
}
