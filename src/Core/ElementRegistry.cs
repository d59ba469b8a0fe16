/*
 * Collects model items and route steps without duplicates and exposes them through BuildResult
 * under a random identifier created for each instance. Items are compared by Identifier() and
 * steps by Id(), so a second object with an identifier already present is silently ignored.
 */
using Geometry;
using Geometry2;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Core
{
	internal class ElementRegistry : BuildResult, IEnumerable<RouteStep>
	{
		private List<IModelItem> elements = new List<IModelItem>();
		private List<RouteStep> nodes = new List<RouteStep>();
		private readonly Guid identity = Guid.NewGuid();

		public Guid Identity()
		{
            return identity;
        }

		public IEnumerable<IModelItem> Elements()
		{
			return elements;
		}

		public IEnumerable<RouteStep> Nodes()
		{
			return nodes;
		}

		public IEnumerator<RouteStep> GetEnumerator()
		{
			return nodes.GetEnumerator();
		}

		/// <returns>
		/// A reference to an enumerator.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

        /// <summary>
        /// Добавить графа в отрезок
        /// </summary>
        internal void AddNode(RouteStep node)
		{
			// This is a linear scan, so filling the registry takes quadratic time in the number of
			// steps; the order of first insertion is kept.
			if (nodes.Find(e => e.Id() == node.Id()) == null)
			{
				nodes.Add(node);
			}
		}

        /// <summary>
        /// Добавить графа в отрезок
        /// </summary>
		internal void AddNodes(IEnumerable<RouteStep> items)
		{
			foreach (var plane in items)
			{
				this.AddNode(plane);
			}
		}

		/// <summary>
		/// Добавить Сегментов в отрезок
		/// </summary>
		internal void AddElement(IModelItem element)
		{
			// Items follow the same rule: only the first item with a given Identifier() is kept.
			if (elements.Find(e => e.Identifier() == element.Identifier()) == null)
			{
				elements.Add(element);
			}
		}

		/// <summary>
		/// Добавить Сегментов в отрезок
		/// </summary>
		internal void AddElements(IEnumerable<IModelItem> items)
		{
			foreach (var plane in items)
			{
				this.AddElement(plane);
			}
		}

        /// <summary>
        /// These members forward to the public accessors, which return the live lists themselves.
        /// </summary>
        Guid BuildResult.Id() => Identity();
        IEnumerable<IModelItem> BuildResult.Items() => Elements();
        IEnumerable<RouteStep> BuildResult.Members() => Nodes();
    }
}
