/*
 * Fills a table with one section per cabinet from CabinetFactory.Get(). Each section is titled
 * with the cabinet name and holds one image cell, 200 units high, for each URI in ImageMx.
 */
using System;
using Humanoid.DTO;
using Humanoid.Factory;
using Humanoid.Language;
using Xamarin.Forms;

namespace Humanoid.View
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ScrPortfolio : Xamarin.Forms.ContentPage
    {
        public ScrPortfolio()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            Language_Load();
            Data_Load();
        }

        private void Language_Load()
        {
            TrPortfolio.Title = i18n.Word("Portfolio");
        }

        //les réalisations de chaque cabinet
        private void Data_Load()
        {
            foreach (Cabinet cabinet in CabinetFactory.Get())
            {
                var section = new TableSection(cabinet.Name);
                // A cabinet whose ImageMx is empty still gets a section, showing only its title.
                foreach (Uri image in cabinet.ImageMx)
                {
                    section.Add(new ViewCell { View = new Image { Source = image, HeightRequest = 200 } });
                }
                TrPortfolio.Add(section);
            }
        }
    }
}
