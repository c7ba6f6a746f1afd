/*
 * Lists the concrete types from the assemblies an assembly source supplies, filtered by attribute
 * or by base type. An assembly whose types fail to load adds nothing instead of failing the whole
 * query. Results are lazy, so the assemblies are read again on each enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Audio.Reflections
{
    #region Using Directives

    #endregion

    public class TypeSource : ITypeSource
    {
        private readonly IAssemblySource assemblySource;

        public TypeSource(IAssemblySource assemblySource)
        {
            this.assemblySource = assemblySource;
        }

        public IEnumerable<Type> WithAttribute<T>()
        {
            Type attributeType = typeof(T);
            return AllTypes().Where(type => type.HasAttribute(attributeType));
        }

        public IEnumerable<Type> AllTypes()
        {
            return
                assemblySource.Assemblies.SelectMany(
                    assembly =>
                    {
                        try
                        {
                            // Abstract types are dropped, and interfaces and static classes report
                            // IsAbstract, so none of them appear.
                            return assembly.GetTypes().Where(type => !type.IsAbstract);
                        }
                        catch (System.Reflection.ReflectionTypeLoadException)
                        {
                            // One type that fails to load drops the whole assembly, including the
                            // types that did load.
                            return Enumerable.Empty<Type>();
                        }
                        catch (TypeLoadException)
                        {
                            return Enumerable.Empty<Type>();
                        }
                    }
                  );
        }

        public IEnumerable<Type> Implementing<T>()
        {
            return Implementing(typeof(T));
        }

        public IEnumerable<Type> Implementing(Type baseType)
        {
            return AllTypes().Where(type => type.Implements(baseType));
        }
    }
}
