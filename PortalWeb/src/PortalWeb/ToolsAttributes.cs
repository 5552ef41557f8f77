/*
 * Holds app-wide web plumbing: an action selector that admits only AJAX requests, a middleware
 * that turns downstream 404 responses and unhandled exceptions into redirects to the error pages,
 * the extension that registers it, and session extensions that store objects as JSON strings.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.Extensions.Logging;
using PortalWeb.Models;
using System.Text.Json;

namespace PortalWeb
{
    //Aca se ponen las clases propias de la app
    public class AjaxOnlyAttribute : ActionMethodSelectorAttribute
    {
        public override bool IsValidForRequest(Microsoft.AspNetCore.Routing.RouteContext routeContext, Microsoft.AspNetCore.Mvc.Abstractions.ActionDescriptor actionDescriptor)
        {
            // Only the exact header value XMLHttpRequest makes the action selectable; a missing
            // header leaves it out of routing for that request.
            return routeContext.HttpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest";
        }
    }
    public class ExceptionMiddleware
    {
        private readonly RequestDelegate _next;
        protected readonly ILogger<ExceptionMiddleware> _logger;
        public ExceptionMiddleware(RequestDelegate next, ILogger<ExceptionMiddleware> logger)
        {
            _next = next;
            _logger = logger;
        }
        public async Task InvokeAsync(HttpContext httpContext)
        {
            try
            {
                await _next(httpContext);
                // This check runs after the rest of the pipeline has finished, so any 404 produced
                // downstream is replaced by a redirect to /Error/404.
                if (httpContext.Response.StatusCode == 404)
                {
                    httpContext.Response.Redirect("/Error/404");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown; the visitor is sent to the error page
                // unless the response has already started.
                _logger.LogError(ex.Message + " :: " + ex.TargetSite?.ToString() + " :: " + ex.StackTrace);
                if (!httpContext.Response.HasStarted)
                {
                    httpContext.Response.Redirect("/Error/500");
                }
            }
        }
    }
    public static class ExceptionMiddlewareExtensions
    {
        /// <summary>
        /// Only middleware registered after this call is wrapped, so it must be added early in the
        /// pipeline.
        /// </summary>
        public static IApplicationBuilder UseExceptionMiddleware(this IApplicationBuilder builder) => builder.UseMiddleware<ExceptionMiddleware>();
    }
    public static class SessionHelper
    {
        public static void SetObjectAsJson(this ISession session, string key, object value)
        {
            // System.Text.Json with default options stores only the value's public properties.
            session.SetString(key, JsonSerializer.Serialize(value));
        }
        public static T? GetObjectFromJson<T>(this ISession session, string key)
        {
            var value = session.GetString(key);
            // A missing key returns default(T), which is null for reference types.
            return value == null ? default(T) : JsonSerializer.Deserialize<T>(value);
        }
    }
}
