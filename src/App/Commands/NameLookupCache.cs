/*
 * Hands out one SelectionFilterManager per name, creating it through the dependency container on
 * the first request and reusing it afterwards.
 */
using Bootstrap;
using System;
using System.Collections.Generic;

namespace App.Commands
{
    public class NameLookupCache
    {
        private readonly List<SelectionFilterManager> Types;
        private readonly IResolver InjectionKernel;
        public NameLookupCache(IResolver InjectionKernel)
        {
            this.InjectionKernel = InjectionKernel;
            Types = new List<SelectionFilterManager>();
        }

        public SelectionFilterManager GetItem(String InModel)
        {
            SelectionFilterManager result = null;
            foreach (var type in Types)
            {
                if (type.Name == InModel)
                {
                    result = type;
                    break;
                }
            }

            // On a miss the name is passed as a typed String constructor argument and the new
            // manager is cached. Later hits compare against the manager's Name property, so they
            // depend on that property equalling the requested name.
            if (result == null)
            {
                result = InjectionKernel.ResolveWithParameters<SelectionFilterManager>(new IArgument[] { new TypedConstructorArgument<String>(InModel) });
                Types.Add(result);
            }

            return result;
        }
    }
}
