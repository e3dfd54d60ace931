/*
 * Binds one module's network status to a view model; each Ping call, while watching, records
 * whether the module answered and raises a beep, vibration and spoken alert on a miss.
 */
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.DiagNow.Maui.ViewModels;
using Microsoft.Maui.Media;
using Plugin.Maui.Audio;

namespace Lanromex.DiagNow.Maui.Controls;
public partial class ModuleNetworkStatus : StackLayout
{
    public ModuleNetworkStatusViewModel model { get; private set; }		

	public ModuleNetworkStatus(Module module)
    {
		model = new ModuleNetworkStatusViewModel(module);
		BindingContext = model;

		InitializeComponent();
    }

    public async Task Ping()
    {
        if(model.Watch == true)
        { 
            var responded = await model.Module.PingAsync();

            // Alerts only while Increment is below 1: with Increment 0 a missed ping alerts, then
            // Increment becomes 1 and later misses stay silent.
            if(!responded && model.Increment<1)
			{
				// Any audio, vibration or speech failure is swallowed so the status update below
				// still runs.
				try
				{
				    var toneplayer = AudioManager.Current;
				    var stream = await FileSystem.OpenAppPackageFileAsync("beep.mp3");
				    var player = toneplayer.CreatePlayer(stream);
                    player.Play();
                    Vibration.Vibrate();
				    await TextToSpeech.SpeakAsync(model.Module.Acronym);
				}
				catch { }
			}

            model.IsResponding = responded;
            if (responded==false)
            {
				model.Increment++;
			}

        }
	}
}
