/*
 * Checks that WCv2DataContext passes reads, counts, field lists and updates for its data sets on
 * to the provider it was given. The provider used here keeps updated items in memory. The data
 * set, its views and the projection builder sit between the test and ListProvider, so every count
 * and item the test sees comes from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Project.MasterData;
using Xunit;

namespace CalveFen.Data.Tests;

public class DataContextTests
{
	[Fact]
	public async Task DataSetViewsAndUpdatesGoThroughTheProvider()
	{
		var provider = new ListProvider();
		var context = new WCv2DataContext(provider, new WCv2DataFactory());
		var sections = context.GetDataSet<Section>();
		// The generic lookup and the Type-based lookup must return the very same data set
		// instance.
		Assert.Same(sections, context.GetDataSet(typeof(Section)));

		var item = sections.CreateNewItem();
		// CreateNewItem gives the new item an Id that is not Guid.Empty.
		Assert.NotEqual(Guid.Empty, item.Id);
		item.Name = "S1";
		// UpdateItem ends in ListProvider.UpdateItem, which appends, so both the item from
		// CreateNewItem and one built directly are stored.
		sections.UpdateItem(item);
		sections.UpdateItem(new Section { Name = "S2" });

		var view = (WCv2DataView<Section>)sections.NewView();
		// The projection matches property names without regard to case, so name selects the Name
		// property.
		view.ProjectionBuilder.WithProperties("name").Build();

		Assert.Equal(2, view.GetItemsCount());
		// ListProvider lists every public property of Section, yet the view returns only Name, so
		// the view narrows the provider's list to its projection.
		Assert.Equal(new[] { "Name" }, view.GetLegacyEntityInfos().Select(i => i.Name));
		var names = new List<string>();
		// Items arrive in insertion order because the provider yields its list as stored.
		await foreach (var s in view.GetItemsAsync()) names.Add(s.Name);
		Assert.Equal(new[] { "S1", "S2" }, names);
		// A null provider is refused in the constructor.
		Assert.Throws<ArgumentNullException>(() => new WCv2DataContext(null!, new WCv2DataFactory()));
	}

	/// <summary>In-memory provider: keeps updated items and names the Section fields.</summary>
	private sealed class ListProvider : IWCv2DataProvider
	{
		/// <summary>
		/// Items of all types share one list, and OfType&lt;T&gt; separates them on every read.
		/// </summary>
		private readonly List<IWCv2DataEntity> _items = new();

		public int GetViewItemsCount<T>(IWCv2DataView<T> view) where T : class, IWCv2DataEntity, new()
			=> _items.OfType<T>().Count();

		public async IAsyncEnumerable<T> GetViewItemsAsync<T>(IWCv2DataView<T> view) where T : class, IWCv2DataEntity, new()
		{
			foreach (var item in _items.OfType<T>())
			{
				// Task.Yield makes each item arrive asynchronously, so the consumer's await
				// foreach really pauses between items.
				await Task.Yield();
				yield return item;
			}
		}

		public List<LegacyEntityDataInfo> GetLegacyEntityInfos<T>() where T : class, IWCv2DataEntity, new()
			=> typeof(T).GetProperties().Select(p => new LegacyEntityDataInfo { Name = p.Name, DataType = p.PropertyType }).ToList();

		public void UpdateItem<T>(T item) where T : class, IWCv2DataEntity, new() => _items.Add(item);

		/// <summary>
		/// The legacy entity-set members lie outside what the test covers, so they throw
		/// NotSupportedException.
		/// </summary>
		public IQueryable<T> GetLegacyEntitySet<T>(DataContextCategory category) where T : class, IWCv2DataEntity, new() => throw new NotSupportedException();
		public void AddLegacyEntity<T>(T entity, DataContextCategory category) where T : class, IWCv2DataEntity, new() => throw new NotSupportedException();
		public void AddLegacyEntities<T>(IEnumerable<T> entities, DataContextCategory category) where T : class, IWCv2DataEntity, new() => throw new NotSupportedException();
		public void RemoveLegacyEntity<T>(T entity, DataContextCategory category) where T : class, IWCv2DataEntity, new() => throw new NotSupportedException();
		public Task SaveChangesLegacyAsync(DataContextCategory category) => throw new NotSupportedException();
	}
}
