using Lanromex.DiagNow.Maui.Controls;
using Lanromex.DiagNow.Maui.Data.Models;
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.Pages;

public partial class AuthenticationPage : ContentPage
{
    /// <summary>
    /// Set once ViewAppearing has run, so repeated size allocations don't call it again.
    /// </summary>
    bool _appear;
    List<FmaCountry> countryList = new List<FmaCountry>();

    public AuthenticationPage()
    {
        InitializeComponent();
        countryList = FmaCountry.Countries;
        // Items are added in countryList order, so a picker index maps straight back into the
        // list.
        foreach (var country in countryList)
            Countries.Items.Add(country.EnglishName);
        // Setting the index raises SelectedIndexChanged, which pushes the default country to the
        // view model; InitializeComponent has already created that view model.
        Countries.SelectedIndex = countryList.FindIndex(country => country.EnglishName == "United States");
    }

    AuthenticationPageViewModel _viewModel => BindingContext as AuthenticationPageViewModel;


    /// <summary>
    /// Check for when this page has resized, and then calls on the ViewModel to update it's settings
    /// </summary>
    /// <param name="width">The width of this page</param>
    /// <param name="height">The height of this page</param>
    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        try
        {
            //Trying to ensure that ViewAppearing is only called a single time to stop any flicker
            if (!_appear)
            {
                _appear = true;
                _viewModel.ViewAppearing();
            }
        }
        catch
        {
            // Clearing the flag lets the next size allocation retry ViewAppearing if it threw.
            _appear = false;
        }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }


    private void Countries_SelectedIndexChanged(object sender, EventArgs e)
    {
        _viewModel.SelectedCountry = countryList[((Picker)sender).SelectedIndex].EnglishName;
    }
}
