using System;
using System.Collections.Generic;
using System.Reflection;

namespace Alnonex.Framework.IoC
{
    /// <summary>
    /// Property-injection container: holds the registered services by type, creates classes and
    /// fills their [Dependency] properties with the services and their [CreateNew] properties
    /// with new instances.
    /// </summary>
    public class IoCContainer
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>Registers <paramref name="service"/> as the service of type <typeparamref name="T"/>.</summary>
        public void Register<T>(T service)
        {
            Register(typeof(T), service);
        }

        public void Register(Type serviceType, object service)
        {
            lock (services)
            {
                services[serviceType] = service;
            }
        }

        /// <summary>The service registered for <paramref name="serviceType"/>, or null.</summary>
        public object Get(Type serviceType)
        {
            lock (services)
            {
                object service;
                services.TryGetValue(serviceType, out service);
                return service;
            }
        }

        public T Create<T>()
        {
            return (T)Create(typeof(T));
        }

        /// <summary>Creates an instance of <paramref name="type"/> and builds it up.</summary>
        public object Create(Type type)
        {
            return BuildUp(Activator.CreateInstance(type));
        }

        /// <summary>
        /// Fills the [Dependency] and [CreateNew] properties of an existing object. A [Dependency]
        /// whose type has no registered service is an error.
        /// </summary>
        public object BuildUp(object item)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite)
                    continue;
                if (property.IsDefined(typeof(DependencyAttribute), true))
                {
                    object service = Get(property.PropertyType);
                    if (service == null)
                        throw new InvalidOperationException(string.Format("{0}.{1}: no service of type {2} is registered.",
                            item.GetType().FullName, property.Name, property.PropertyType.FullName));
                    property.SetValue(item, service, null);
                }
                else if (property.IsDefined(typeof(CreateNewAttribute), true))
                {
                    property.SetValue(item, Create(property.PropertyType), null);
                }
            }
            return item;
        }
    }
}
