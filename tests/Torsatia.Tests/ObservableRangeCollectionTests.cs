using System.Collections.Specialized;
using Meldetec.LogViewer.Lib.Collections;

namespace Torsatia.Tests;

public class ObservableRangeCollectionTests
{
    [Fact]
    public void AddRangeThenRemoveRangeKeepsTheNewestWithOneResetEach()
    {
        var collection = new ObservableRangeCollection<int>();
        var events = new List<NotifyCollectionChangedAction>();
        collection.CollectionChanged += (_, e) => events.Add(e.Action);

        collection.AddRange([1, 2, 3, 4, 5]);
        collection.RemoveRange(2);

        Assert.Equal([3, 4, 5], collection);
        Assert.Equal([NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Reset], events);
    }
}
