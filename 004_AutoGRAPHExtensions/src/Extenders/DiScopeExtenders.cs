/*
 * Helpers for DryIoc scopes tied to the global container. They open a nested scope, chain instance
 * registrations, and provide LocalScope, which opens a scope only when none is current and
 * disposes only the scope it opened.
 */
using DryIoc;
using System;
using System.Runtime.CompilerServices;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class IContainerScope_Extenders
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IResolverContext WithScope(this IContainer c)
        {
            // The new scope opens as a child of the global container's current scope.
            return c.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope).OpenScope();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IResolverContext Register<I, T>(this IResolverContext scope, T instance) where T: I
        {
            scope.UseInstance<I>(instance);
            // Returning the scope lets several registrations be chained.
            return scope;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IResolverContext Register<T>(this IResolverContext scope, T instance)
        {
            scope.UseInstance<T>(instance);
            return scope;
        }
    }
    public class LocalScope : IDisposable
    {
        private readonly IResolverContext scope;
        public LocalScope()
        {
            // When a scope is already current, scope stays null, so Register throws and Dispose
            // does nothing.
            if (ZennoDor.Classes.GlobalSettings.Container.CurrentScope is not null)
            {
                return;
            }

            scope = ZennoDor.Classes.GlobalSettings.Container.OpenScope();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public LocalScope Register<INTERFACE, IMPL>(IMPL instance) where IMPL: INTERFACE
        {
            if (scope is null)
            {
                throw new InvalidOperationException("Parent scope already exists, can't register");
            }

            scope.UseInstance<INTERFACE>(instance);
            return this;
        }

        public void Dispose()
        {
            scope?.Dispose();
        }
    }
}
