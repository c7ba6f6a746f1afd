using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Drabetia.Dictation.Core.Services.Mapping
{
	/// <summary>
	/// A fluent map of the properties of T, one metadata entry per mapped property.
	/// </summary>
	public interface IMap<T, TMetadata>
	{
		TMetadata Map(Expression<Func<T, object>> fromExpression);

		IEnumerable<TMetadata> GetMappings();
	}

	/// <summary>
	/// A map that hands its serializer a model of what it maps.
	/// </summary>
	public interface IRegistryMap<out TMapModel>
	{
		TMapModel GetMapModel();
	}
}
