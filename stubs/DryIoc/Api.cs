// Stand-in for DryIoc, which NuGet does not serve here: the interfaces, rules, reuses and the
// registration/resolution calls the code makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public interface IResolver : IServiceProvider
    {
        /// <summary>Resolves the service registered for <paramref name="serviceType"/> (under <paramref name="serviceKey"/> when given).</summary>
        object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved);
    }

    public interface IRegistrator
    {
        /// <summary>Adds a factory for <paramref name="serviceType"/>; <paramref name="implementationType"/> tells registrations apart for AppendNewImplementation.</summary>
        void Register(Type serviceType, Type implementationType, Func<IResolverContext, object> factory, IReuse reuse, Setup setup, IfAlreadyRegistered? ifAlreadyRegistered, object serviceKey);
    }

    public interface IResolverContext : IResolver, IDisposable
    {
        /// <summary>The scope that scoped services of this context live in; null when none is open.</summary>
        IScope CurrentScope { get; }
        IResolverContext WithCurrentScope(IScope scope);
        IResolverContext OpenScope(object name = null);
        /// <summary>Puts the instance in the current scope when there is one (seen only there and in scopes opened inside it), else registers it as a singleton.</summary>
        void UseInstance(Type serviceType, object instance, IfAlreadyRegistered ifAlreadyRegistered, object serviceKey);
    }

    public interface IContainer : IRegistrator, IResolverContext
    {
    }

    public interface IScope : IDisposable
    {
        IScope Parent { get; }
        object Name { get; }
    }

    /// <summary>Holds the current scope for a container: per thread or along the async flow.</summary>
    public interface IScopeContext
    {
        IScope GetCurrentOrDefault();
        void SetCurrent(IScope scope);
    }

    public sealed class ThreadScopeContext : IScopeContext
    {
        private readonly System.Threading.ThreadLocal<IScope> current = new System.Threading.ThreadLocal<IScope>();
        public IScope GetCurrentOrDefault() => current.Value;
        public void SetCurrent(IScope scope) => current.Value = scope;
    }

    public sealed class AsyncExecutionFlowScopeContext : IScopeContext
    {
        private readonly System.Threading.AsyncLocal<IScope> current = new System.Threading.AsyncLocal<IScope>();
        public IScope GetCurrentOrDefault() => current.Value;
        public void SetCurrent(IScope scope) => current.Value = scope;
    }

    public enum IfUnresolved
    {
        Throw,
        ReturnDefault
    }

    public enum IfAlreadyRegistered
    {
        /// <summary>The default: the new registration is added, and a single resolve takes the latest.</summary>
        AppendNotKeyed,
        Replace,
        /// <summary>Added unless one with the same implementation type is there already.</summary>
        AppendNewImplementation
    }

    public interface IReuse
    {
    }

    public static class Reuse
    {
        internal enum Kind { Transient, Singleton, Scoped, ScopedOrSingleton }

        internal sealed class ReuseKind : IReuse
        {
            public readonly Kind Kind;
            public ReuseKind(Kind kind) { Kind = kind; }
            public override string ToString() => Kind.ToString();
        }

        public static readonly IReuse Transient = new ReuseKind(Kind.Transient);
        public static readonly IReuse Singleton = new ReuseKind(Kind.Singleton);
        /// <summary>One instance per open scope; resolving with no scope open fails.</summary>
        public static readonly IReuse Scoped = new ReuseKind(Kind.Scoped);
        /// <summary>One instance per open scope, or a singleton when no scope is open.</summary>
        public static readonly IReuse ScopedOrSingleton = new ReuseKind(Kind.ScopedOrSingleton);
    }

    public sealed class Setup
    {
        public bool AllowDisposableTransient { get; private set; }

        public static Setup With(bool allowDisposableTransient = false) => new Setup { AllowDisposableTransient = allowDisposableTransient };
    }

    /// <summary>How a registration's implementation is made; the code passes none.</summary>
    public sealed class Made
    {
    }

    /// <summary>Picks the properties to inject into an implementation made by its constructor.</summary>
    public sealed class PropertiesAndFieldsSelector
    {
        internal bool WithPrivate;
        internal bool WithFinal;
        internal IfUnresolved IfUnresolved;

        internal IEnumerable<PropertyInfo> Select(Type implementationType) =>
            implementationType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(p =>
            {
                var setter = p.GetSetMethod(WithPrivate);
                return setter != null && p.GetIndexParameters().Length == 0 && (WithFinal || !(setter.IsVirtual && setter.IsFinal));
            });
    }

    public static class PropertiesAndFields
    {
        /// <summary>Settable properties (with non-public setters when <paramref name="withPrivate"/>, sealed ones when <paramref name="withFinal"/>) whose type is registered.</summary>
        public static PropertiesAndFieldsSelector Properties(bool withPrivate = false, bool withFinal = false, IfUnresolved ifUnresolved = IfUnresolved.ReturnDefault) =>
            new PropertiesAndFieldsSelector { WithPrivate = withPrivate, WithFinal = withFinal, IfUnresolved = ifUnresolved };
    }

    public sealed class Rules
    {
        public static readonly Rules Default = new Rules();

        public IReuse DefaultReuse { get; private set; } = Reuse.Transient;
        public PropertiesAndFieldsSelector PropertiesAndFields { get; private set; }

        public Rules WithDefaultReuse(IReuse reuse)
        {
            var rules = (Rules)MemberwiseClone();
            rules.DefaultReuse = reuse ?? Reuse.Transient;
            return rules;
        }

        public Rules With(PropertiesAndFieldsSelector propertiesAndFields = null)
        {
            var rules = (Rules)MemberwiseClone();
            rules.PropertiesAndFields = propertiesAndFields;
            return rules;
        }
    }

    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null, Made made = null, Setup setup = null,
            IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null) where TImplementation : TService =>
            registrator.Register(typeof(TService), typeof(TImplementation), null, reuse, setup, ifAlreadyRegistered, serviceKey);

        public static void Register<TService>(this IRegistrator registrator, IReuse reuse = null, Made made = null, Setup setup = null,
            IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null) =>
            registrator.Register(typeof(TService), typeof(TService), null, reuse, setup, ifAlreadyRegistered, serviceKey);

        public static void RegisterDelegate<TService>(this IRegistrator registrator, Func<IResolverContext, TService> factoryDelegate, IReuse reuse = null,
            Setup setup = null, IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null) =>
            registrator.Register(typeof(TService), null, r => factoryDelegate(r), reuse, setup, ifAlreadyRegistered, serviceKey);

        public static void RegisterInstance<TService>(this IRegistrator registrator, TService instance, IfAlreadyRegistered? ifAlreadyRegistered = null,
            Setup setup = null, object serviceKey = null) =>
            registrator.RegisterInstance(typeof(TService), instance, ifAlreadyRegistered, setup, serviceKey);

        public static void RegisterInstance(this IRegistrator registrator, Type serviceType, object instance, IfAlreadyRegistered? ifAlreadyRegistered = null,
            Setup setup = null, object serviceKey = null) =>
            registrator.Register(serviceType, instance?.GetType(), r => instance, Reuse.Transient, setup, ifAlreadyRegistered, serviceKey);

        public static void UseInstance<TService>(this IResolverContext context, TService instance, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.Replace,
            object serviceKey = null) =>
            context.UseInstance(typeof(TService), instance, ifAlreadyRegistered, serviceKey);
    }

    public static class Resolver
    {
        public static TService Resolve<TService>(this IResolver resolver, IfUnresolved ifUnresolved = IfUnresolved.Throw) =>
            (TService)resolver.Resolve(typeof(TService), null, ifUnresolved);

        public static TService Resolve<TService>(this IResolver resolver, object serviceKey, IfUnresolved ifUnresolved = IfUnresolved.Throw) =>
            (TService)resolver.Resolve(typeof(TService), serviceKey, ifUnresolved);

        public static object Resolve(this IResolver resolver, Type serviceType, IfUnresolved ifUnresolved = IfUnresolved.Throw) =>
            resolver.Resolve(serviceType, null, ifUnresolved);
    }

    public static class ResolverContext
    {
        public static IResolverContext WithCurrentScope(IResolverContext context, IScope scope) => context.WithCurrentScope(scope);
    }
}
