// Stand-in for the host tool's API: the generated module interfaces' base types and a typed view
// that implements any of them over an EcuConfigurationContainer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Names the definition that a generated module interface stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class DefinitionRefAttribute : Attribute
    {
        public DefinitionRefAttribute(String definitionRef)
        {
        }
    }

    /// <summary>
    /// Names the standard definition that a generated module interface refines.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class RefinedDefinitionRefAttribute : Attribute
    {
        public RefinedDefinitionRefAttribute(String definitionRef)
        {
        }
    }

    /// <summary>
    /// A module configuration seen through its generated interface.
    /// </summary>
    public interface IModule
    {
    }

    /// <summary>
    /// A container seen through its generated interface.
    /// </summary>
    public interface IModuleContainer
    {
        void SetName(String name);
    }

    /// <summary>
    /// The sub-containers that one container holds for one definition.
    /// </summary>
    public interface IContainers<T> : IEnumerable<T>
    {
        T Create(String name);

        void Remove(T container);
    }

    /// <summary>
    /// Implements a generated interface over one container: value properties read and write the
    /// container's parameter values, container properties give its sub-containers.
    /// </summary>
    public class ContainerWrapper : DispatchProxy
    {
        #region Member
        private EcuConfigurationContainer container;

        #endregion

        #region Methods

        /// <summary>
        /// Wraps the container as the given generated interface.
        /// </summary>
        public static T Wrap<T>(EcuConfigurationContainer container)
        {
            return (T)Wrap(typeof(T), container);
        }

        internal static Object Wrap(Type type, EcuConfigurationContainer container)
        {
            ContainerWrapper wrapper = (ContainerWrapper)DispatchProxy.Create(type, typeof(ContainerWrapper));
            wrapper.container = container;
            return wrapper;
        }

        /// <summary>
        /// The container behind a wrapped interface.
        /// </summary>
        internal static EcuConfigurationContainer Unwrap(Object wrapped)
        {
            return ((ContainerWrapper)wrapped).container;
        }

        protected override Object Invoke(MethodInfo method, Object[] args)
        {
            if (method.Name == "SetName")
            {
                this.container.Name = (String)args[0];
                return null;
            }

            // Properties only: the definition is the property's name.
            String definition = method.Name.Substring("get_".Length);
            if (method.Name.StartsWith("set_", StringComparison.Ordinal))
            {
                this.container.Values[definition] = args[0];
                return null;
            }

            Type type = method.ReturnType;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IContainers<>))
            {
                return Activator.CreateInstance(typeof(ContainerList<>).MakeGenericType(type.GetGenericArguments()), this.container, definition);
            }

            if (typeof(IModuleContainer).IsAssignableFrom(type))
            {
                EcuConfigurationContainer subContainer = this.container.SubContainers.FirstOrDefault(c => c.Definition == definition)
                                                         ?? this.container.AddSubContainer(definition, definition);
                return Wrap(type, subContainer);
            }

            Object value;
            if (this.container.Values.TryGetValue(definition, out value))
            {
                return value;
            }

            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        #endregion
    }

    /// <summary>
    /// The sub-containers of one container that were made for one definition, wrapped as T.
    /// </summary>
    internal class ContainerList<T> : IContainers<T>
    {
        private readonly EcuConfigurationContainer owner;
        private readonly String definition;

        public ContainerList(EcuConfigurationContainer owner, String definition)
        {
            this.owner = owner;
            this.definition = definition;
        }

        public T Create(String name)
        {
            return (T)ContainerWrapper.Wrap(typeof(T), this.owner.AddSubContainer(name, this.definition));
        }

        public void Remove(T container)
        {
            ContainerWrapper.Unwrap(container).Delete();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.owner.SubContainers.Where(c => c.Definition == this.definition)
                                           .Select(c => (T)ContainerWrapper.Wrap(typeof(T), c))
                                           .ToList()
                                           .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
