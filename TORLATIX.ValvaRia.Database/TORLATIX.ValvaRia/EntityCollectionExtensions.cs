using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.ValvaRia
{
	public static class EntityCollectionExtensions
	{
		/// <summary>The first entity of the collection that matches (as List.Find); null when none does.</summary>
		public static T Find<T>(this EntityCollection<T> collection, Predicate<T> match) where T : class
			=> collection.FirstOrDefault(item => match(item));
	}
}
