// Stand-in for DryIoc, which NuGet does not serve here: a container that really registers and
// resolves (constructor injection, property injection when the rules ask, IEnumerable/Func/Lazy
// of services, singleton, scoped and transient reuse, scopes held by a scope context).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public class Container : IContainer
    {
        private sealed class Registration
        {
            public Type ImplementationType;
            public Func<IResolverContext, object> Factory;
            public Reuse.Kind Reuse;
            public object ServiceKey;
            public object Singleton;
            public bool HasSingleton;
        }

        /// <summary>What all views of one container share.</summary>
        private sealed class Shared
        {
            public readonly Rules Rules;
            public readonly IScopeContext ScopeContext;
            public readonly Dictionary<Type, List<Registration>> Registrations = new Dictionary<Type, List<Registration>>();
            public readonly Scope Singletons = new Scope(null, null);

            public Shared(Rules rules, IScopeContext scopeContext)
            {
                Rules = rules;
                ScopeContext = scopeContext;
            }
        }

        private sealed class Scope : IScope
        {
            public readonly Dictionary<object, object> Items = new Dictionary<object, object>();
            public readonly Dictionary<Tuple<Type, object>, object> UsedInstances = new Dictionary<Tuple<Type, object>, object>();
            private readonly List<IDisposable> disposables = new List<IDisposable>();
            private bool disposed;

            public Scope(IScope parent, object name)
            {
                Parent = parent;
                Name = name;
            }

            public IScope Parent { get; }
            public object Name { get; }

            public object GetOrAdd(object key, Func<object> create)
            {
                lock (Items)
                {
                    if (disposed)
                        throw new ObjectDisposedException("Scope " + Name);
                    if (!Items.TryGetValue(key, out var value))
                    {
                        value = create();
                        Items[key] = value;
                        if (value is IDisposable disposable)
                            disposables.Add(disposable);
                    }
                    return value;
                }
            }

            public void Dispose()
            {
                lock (Items)
                {
                    if (disposed)
                        return;
                    disposed = true;
                }
                for (var i = disposables.Count - 1; i >= 0; i--)
                    disposables[i].Dispose();
                disposables.Clear();
                Items.Clear();
                UsedInstances.Clear();
            }
        }

        [ThreadStatic] private static HashSet<Type> resolving;

        private readonly Shared shared;
        private readonly IScope ownScope;
        private readonly bool ownsScope;

        public Container(Func<Rules, Rules> rules = null, IScopeContext scopeContext = null)
            : this(new Shared(rules != null ? rules(Rules.Default) : Rules.Default, scopeContext), null, false)
        {
        }

        private Container(Shared shared, IScope scope, bool ownsScope)
        {
            this.shared = shared;
            ownScope = scope;
            this.ownsScope = ownsScope;
        }

        public IScope CurrentScope => ownScope ?? shared.ScopeContext?.GetCurrentOrDefault();

        public IResolverContext WithCurrentScope(IScope scope) => new Container(shared, scope, false);

        public IResolverContext OpenScope(object name = null)
        {
            var scope = new Scope(CurrentScope, name);
            shared.ScopeContext?.SetCurrent(scope);
            return new Container(shared, scope, true);
        }

        public void Dispose()
        {
            if (ownScope == null)
            {
                shared.Singletons.Dispose();
                return;
            }
            if (!ownsScope)
                return;
            ownScope.Dispose();
            if (shared.ScopeContext != null && shared.ScopeContext.GetCurrentOrDefault() == ownScope)
                shared.ScopeContext.SetCurrent(ownScope.Parent);
        }

        public void Register(Type serviceType, Type implementationType, Func<IResolverContext, object> factory, IReuse reuse, Setup setup,
            IfAlreadyRegistered? ifAlreadyRegistered, object serviceKey)
        {
            if (factory == null && (implementationType.IsAbstract || implementationType.IsInterface))
                throw new ArgumentException("Cannot register an abstract implementation: " + implementationType);
            var registration = new Registration
            {
                ImplementationType = implementationType,
                Factory = factory,
                Reuse = ((Reuse.ReuseKind)(reuse ?? shared.Rules.DefaultReuse)).Kind,
                ServiceKey = serviceKey
            };
            lock (shared.Registrations)
            {
                if (!shared.Registrations.TryGetValue(serviceType, out var list))
                    shared.Registrations[serviceType] = list = new List<Registration>();
                var sameKey = list.Where(r => Equals(r.ServiceKey, serviceKey)).ToList();
                switch (ifAlreadyRegistered ?? IfAlreadyRegistered.AppendNotKeyed)
                {
                    case IfAlreadyRegistered.Replace:
                        list.RemoveAll(sameKey.Contains);
                        break;
                    case IfAlreadyRegistered.AppendNewImplementation:
                        if (implementationType != null && sameKey.Any(r => r.ImplementationType == implementationType))
                            return;
                        break;
                    default:
                        if (serviceKey != null)
                            list.RemoveAll(sameKey.Contains);
                        break;
                }
                list.Add(registration);
            }
        }

        public void UseInstance(Type serviceType, object instance, IfAlreadyRegistered ifAlreadyRegistered, object serviceKey)
        {
            if (CurrentScope is Scope scope)
                lock (scope.Items)
                    scope.UsedInstances[Tuple.Create(serviceType, serviceKey)] = instance;
            else
                this.RegisterInstance(serviceType, instance, ifAlreadyRegistered, null, serviceKey);
        }

        public object GetService(Type serviceType) => Resolve(serviceType, null, IfUnresolved.ReturnDefault);

        public object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved)
        {
            if (TryResolve(serviceType, serviceKey, out var result))
                return result;
            if (ifUnresolved == IfUnresolved.ReturnDefault)
                return null;
            throw new InvalidOperationException("Unable to resolve " + serviceType + (serviceKey != null ? " with key " + serviceKey : "") + ": not registered, or registered as scoped with no scope open.");
        }

        /// <summary>With <paramref name="registeredOnly"/>, only what is registered or used (no collections, Func or Lazy made up).</summary>
        private bool TryResolve(Type serviceType, object serviceKey, out object result, bool registeredOnly = false)
        {
            var key = Tuple.Create(serviceType, serviceKey);
            for (var scope = CurrentScope; scope != null; scope = scope.Parent)
                if (scope is Scope s)
                    lock (s.Items)
                        if (s.UsedInstances.TryGetValue(key, out result))
                            return true;

            var registration = GetRegistrations(serviceType).LastOrDefault(r => Equals(r.ServiceKey, serviceKey));
            result = null;
            if (registration != null)
                return TryGet(registration, out result);
            if (serviceKey != null)
                return false;
            if (serviceType == typeof(IResolverContext) || serviceType == typeof(IResolver) || serviceType == typeof(IContainer) ||
                serviceType == typeof(IServiceProvider) || serviceType == typeof(IRegistrator))
            {
                result = this;
                return true;
            }
            if (registeredOnly)
                return false;
            var itemType = serviceType.IsArray ? serviceType.GetElementType()
                : serviceType.IsGenericType && serviceType.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? serviceType.GetGenericArguments()[0] : null;
            if (itemType != null)
            {
                var items = new List<object>();
                foreach (var item in GetRegistrations(itemType))
                    if (TryGet(item, out var value))
                        items.Add(value);
                var array = Array.CreateInstance(itemType, items.Count);
                Array.Copy(items.ToArray(), array, items.Count);
                result = array;
                return true;
            }
            if (serviceType.IsGenericType && (serviceType.GetGenericTypeDefinition() == typeof(Func<>) || serviceType.GetGenericTypeDefinition() == typeof(Lazy<>)))
            {
                var target = serviceType.GetGenericArguments()[0];
                if (!GetRegistrations(target).Any())
                    return false;
                var resolve = typeof(Container).GetMethod(nameof(MakeFunc), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(target);
                var func = (Delegate)resolve.Invoke(this, null);
                result = serviceType.GetGenericTypeDefinition() == typeof(Func<>) ? func : Activator.CreateInstance(serviceType, func);
                return true;
            }
            return false;
        }

        private Func<T> MakeFunc<T>() => () => (T)Resolve(typeof(T), null, IfUnresolved.Throw);

        private List<Registration> GetRegistrations(Type serviceType)
        {
            lock (shared.Registrations)
                return shared.Registrations.TryGetValue(serviceType, out var list) ? list.ToList() : new List<Registration>();
        }

        /// <summary>The registration's instance for its reuse; false for a scoped one when no scope is open.</summary>
        private bool TryGet(Registration registration, out object result)
        {
            var scope = (Scope)CurrentScope;
            switch (registration.Reuse)
            {
                case Reuse.Kind.Singleton:
                    result = shared.Singletons.GetOrAdd(registration, () => Create(registration));
                    return true;
                case Reuse.Kind.Scoped when scope == null:
                    result = null;
                    return false;
                case Reuse.Kind.Scoped:
                case Reuse.Kind.ScopedOrSingleton:
                    result = (scope ?? shared.Singletons).GetOrAdd(registration, () => Create(registration));
                    return true;
                default:
                    result = Create(registration);
                    return true;
            }
        }

        private object Create(Registration registration)
        {
            if (registration.Factory != null)
                return registration.Factory(this);
            var type = registration.ImplementationType;
            resolving = resolving ?? new HashSet<Type>();
            if (!resolving.Add(type))
                throw new InvalidOperationException("Recursive dependency while resolving " + type);
            try
            {
                var instance = Construct(type);
                var selector = shared.Rules.PropertiesAndFields;
                if (selector != null)
                    foreach (var property in selector.Select(type))
                        if (TryResolve(property.PropertyType, null, out var value, registeredOnly: true))
                            property.SetValue(instance, value, null);
                        else if (selector.IfUnresolved == IfUnresolved.Throw)
                            throw new InvalidOperationException("Unable to resolve property " + type + "." + property.Name);
                return instance;
            }
            finally
            {
                resolving.Remove(type);
            }
        }

        /// <summary>Calls the public constructor with the most parameters that can all be resolved (or have defaults).</summary>
        private object Construct(Type type)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                var arguments = new object[parameters.Length];
                var resolved = true;
                for (var i = 0; i < parameters.Length && resolved; i++)
                {
                    if (TryResolve(parameters[i].ParameterType, null, out var value))
                        arguments[i] = value;
                    else if (parameters[i].HasDefaultValue)
                        arguments[i] = parameters[i].DefaultValue;
                    else
                        resolved = false;
                }
                if (resolved)
                    return constructor.Invoke(arguments);
            }
            throw new InvalidOperationException("Unable to resolve " + type + ": no public constructor whose parameters are all registered.");
        }
    }
}
