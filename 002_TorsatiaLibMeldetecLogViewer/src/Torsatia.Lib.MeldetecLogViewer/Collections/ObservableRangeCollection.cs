using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Meldetec.LogViewer.Lib.Collections;

/// <summary>
/// An ObservableCollection that adds and removes many items with one Reset notification.
/// </summary>
public class ObservableRangeCollection<T> : ObservableCollection<T>
{
    public void AddRange(IEnumerable<T> items)
    {
        CheckReentrancy();
        foreach (var item in items)
            Items.Add(item);
        OnReset();
    }

    /// <summary>
    /// Removes the <paramref name="count"/> oldest items, from the start.
    /// </summary>
    public void RemoveRange(int count)
    {
        CheckReentrancy();
        ((List<T>)Items).RemoveRange(0, count);
        OnReset();
    }

    private void OnReset()
    {
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
}
