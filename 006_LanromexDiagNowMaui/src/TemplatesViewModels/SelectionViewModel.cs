/*
 * Holds the choices, the picked choice and the command for SelectionView. That page makes one
 * button per string in SelectionItems when it appears. On a tap it copies the button's text into
 * Item before running SelectClicked, so the command reads Item to learn the choice.
 */
using System.Collections.Generic;
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.TemplatesViewModels;

public class SelectionViewModel : BaseViewModel
{
    private List<string> _selectionitems;
    private string _title;
    private string _item;
    public Command SelectClicked { get; set; }
    private string _selectionTitle;

    /// <summary>
    /// Replacing the list raises PropertyChanged, but adding to it does not. Two equal strings
    /// yield the same Item.
    /// </summary>
    public List<string> SelectionItems
    {
        get => _selectionitems; 
        set
        {
            _selectionitems = value;
            OnPropertyChanged("SelectionItems");
        }
    }

    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public string Item
    {
        get => _item;
        set
        {
            _item = value;
            OnPropertyChanged("Item");
        }
    }

    public string SelectionTitle
    {
        get => _selectionTitle;
        set
        {
            _selectionTitle = value;
            OnPropertyChanged("SelectionTitle");
        }
    }

    public SelectionViewModel()
    {
    }
}
