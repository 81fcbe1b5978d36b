// Stand-in for Lib.AspNetCore.ServerSentEvents (not served here): registration of a service and the
// route that serves its event stream.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace Lib.AspNetCore.ServerSentEvents
{
    public static class ServerSentEventsExtensions
    {
        /// <summary>One instance serves both the interface and the class the route names.</summary>
        public static IServiceCollection AddServerSentEvents<TIService, TService>(this IServiceCollection services)
            where TIService : class, IServerSentEventsService
            where TService : ServerSentEventsService, TIService
        {
            services.AddSingleton<TService>();
            services.AddSingleton<TIService>(provider => provider.GetRequiredService<TService>());
            return services;
        }

        public static IEndpointConventionBuilder MapServerSentEvents<TService>(this IEndpointRouteBuilder endpoints, string pattern)
            where TService : ServerSentEventsService
        {
            return endpoints.MapGet(pattern, context => context.RequestServices.GetRequiredService<TService>().ServeAsync(context));
        }
    }
}
