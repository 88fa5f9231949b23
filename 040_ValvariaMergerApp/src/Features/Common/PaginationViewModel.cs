/*
 * Pages an in-memory list for a grid. LoadDataAsync fetches the whole list once through the
 * supplied delegate and shows its first page. After that, the four commands and the page-size
 * selector all go through Navigate, which slices List into GridItems, moves the 1-based page
 * index, and updates the button flags and the page text. Navigate reads List, so data must be
 * loaded before any command or page-size change runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Valvaria.Merger.App.Features.Common;

public class PaginationViewModel<T> : ObservableObject
{
    private Func<Task<List<T>>> _getData;

    /// <summary>
    /// 1-based number of the page on screen; page p covers list items (p-1)*size through p*size-1.
    /// </summary>
    private int _pageIndex = 1;
    private int _numberOfRecPerPage = 50;
    private string _pageInformation;

    private List<T> _gridItems;

    /// <summary>
    /// All four button flags start false and are set only by Navigate.
    /// </summary>
    private bool _prevEnabled;
    private bool _firstEnabled;
    private bool _nextEnabled;
    private bool _lastEnabled;

    private int _pagingModeSelectedItem;


    public string PageInformation
    {
        get => _pageInformation;
        set => SetProperty(ref _pageInformation, value);
    }


    public List<T> List { get; set; }

    public List<T> GridItems
    {
        get => _gridItems;
        set => SetProperty(ref _gridItems, value);
    }

    public bool PrevEnabled
    {
        get => _prevEnabled;
        set => SetProperty(ref _prevEnabled, value);
    }

    public bool FirstEnabled
    {
        get => _firstEnabled;
        set => SetProperty(ref _firstEnabled, value);
    }

    public bool NextEnabled
    {
        get => _nextEnabled;
        set => SetProperty(ref _nextEnabled, value);
    }

    public bool LastEnabled
    {
        get => _lastEnabled;
        set => SetProperty(ref _lastEnabled, value);
    }

    public List<int> RecordsPerPage { get; } = new List<int> { 50, 100, 150, 200, 250, 300 };

    public int PagingModeSelectedItem
    {
        get => _pagingModeSelectedItem;
        set
        {
            if (SetProperty(ref _pagingModeSelectedItem, value))
            {
                Navigate(PagingMode.PageCountChange);
            }
        }
    }

    public string ItemsPerPageText => CommonViewsTranslations.ItemsPerPageText + ": ";

    public ICommand FirstCommand { get; }
    public ICommand NextCommand { get; }
    public ICommand PrevCommand { get; }
    public ICommand LastCommand { get; }

    public PaginationViewModel(Func<Task<List<T>>> getData)
    {
        FirstCommand = new RelayCommand(First);
        NextCommand = new RelayCommand(Next);
        PrevCommand = new RelayCommand(Prev);
        LastCommand = new RelayCommand(Last);

        // Sets the field rather than the property, so the setter's Navigate does not run before
        // any data exists; the default page size is the first choice, 50.
        _pagingModeSelectedItem = RecordsPerPage[0];
        _getData = getData;
    }

    public async Task LoadDataAsync()
    {
        List = await _getData();

        GridItems = List.Take(_numberOfRecPerPage).ToList();

        var currentCount = GridItems.Count;

        PageInformation = GetPageInfo(currentCount, List.Count);
    }

    /// <summary>
    /// The text gives the position of the last shown row over the total, e.g. "100 of 120" for the
    /// second page of 120 rows at 50 a page.
    /// </summary>
    private string GetPageInfo(int count, int countAll)
    {
        return $"{count} of {List.Count}";
    }

    private void First()
    {
        Navigate(PagingMode.First);
    }

    private void Next()
    {
        Navigate(PagingMode.Next);
    }

    private void Prev()
    {
        Navigate(PagingMode.Previous);
    }

    private void Last()
    {
        Navigate(PagingMode.Last);
    }

    private void Navigate(PagingMode mode)
    {
        switch (mode)
        {
            case PagingMode.Next:
                PrevEnabled = true;
                FirstEnabled = true;

                // Example with 120 rows at 50 a page, starting on page 1: 120 >= 50 and the next
                // slice holds 50 rows, so rows 51 to 100 are shown, the text becomes "100 of 120"
                // and the index becomes 2. The next call shows the last 20 rows. A third call
                // fails 120 >= 150 and disables Next and Last.
                if (List.Count >= _pageIndex * _numberOfRecPerPage)
                {
                    int currentCount;
                    // The next slice is empty when the count is an exact multiple of the page
                    // size, e.g. 100 rows on page 2; the current page is then shown again and the
                    // index stays where it is.
                    if (List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage).Count() <= 0)
                    {
                        GridItems = List.Skip((_pageIndex * _numberOfRecPerPage) - _numberOfRecPerPage).Take(_numberOfRecPerPage).ToList();

                        currentCount = _pageIndex * _numberOfRecPerPage + List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage).Count();
                    }
                    else
                    {
                        GridItems = List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage).ToList();

                        currentCount = _pageIndex * _numberOfRecPerPage + List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage).Count();

                        _pageIndex++;
                    }

                    PageInformation = GetPageInfo(currentCount, List.Count);
                }
                else
                {
                    NextEnabled = false;
                    LastEnabled = false;
                }
                break;
            case PagingMode.Previous:
                NextEnabled = true;
                LastEnabled = true;

                if (_pageIndex > 1)
                {
                    _pageIndex--;

                    if (_pageIndex == 1)
                    {
                        GridItems = List.Take(_numberOfRecPerPage).ToList();

                        var currentCount = List.Take(_numberOfRecPerPage).Count();
                        PageInformation = GetPageInfo(currentCount, List.Count);
                    }
                    else
                    {
                        GridItems = List.Skip((_pageIndex * _numberOfRecPerPage) - _numberOfRecPerPage).Take(_numberOfRecPerPage).ToList();
                        // Page p shows min(p*size, count) as its position, e.g. "100 of 120" for
                        // page 2 at 50 a page.
                        var currentCount = Math.Min(_pageIndex * _numberOfRecPerPage, List.Count);
                        PageInformation = GetPageInfo(currentCount, List.Count);
                    }
                }
                else
                {
                    PrevEnabled = false;
                    FirstEnabled = false;
                }

                break;
            case PagingMode.First:
                _pageIndex = 2; // Hack, so the prev logic works as expected
                Navigate(PagingMode.Previous);

                break;
            case PagingMode.Last:
                // Integer division puts the index one page before the final page, so Next steps
                // onto it. With 120 rows at 50 a page the index is 2, and Next shows rows 101 to
                // 120. With 100 rows the index is also 2, but Next finds an empty slice and shows
                // rows 51 to 100 again. With 30 rows the index is 0, and Next shows all 30 as page
                // 1.
                _pageIndex = List.Count / _numberOfRecPerPage; // Hack, so the next logic works as expected
                Navigate(PagingMode.Next);

                break;
            case PagingMode.PageCountChange:
                // A new page size resets to the first page and enables all four buttons.
                _pageIndex = 1;

                _numberOfRecPerPage = PagingModeSelectedItem;
                GridItems = List.Take(_numberOfRecPerPage).ToList();

                var currentCount2 = List.Take(_numberOfRecPerPage).Count();
                PageInformation = GetPageInfo(currentCount2, List.Count);

                NextEnabled = true;
                LastEnabled = true;
                PrevEnabled = true;
                FirstEnabled = true;

                break;
        }
    }
}
