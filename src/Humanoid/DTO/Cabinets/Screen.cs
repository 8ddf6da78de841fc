/*
 * Holds each screen figure as text in one dictionary keyed by property name. Every property
 * forwards to Get and Set, and CallerMemberName supplies the calling property's name, so a new
 * property needs no other code. Each assignment raises PropertyChanged with that name, so bound
 * views refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Humanoid.DTO
{
    public class Screen : INotifyPropertyChanged
    {
        private readonly Dictionary<string, string> _infos = new Dictionary<string, string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public string SizeInfos { get => Get(); set => Set(value); }

        public string AreaInfos { get => Get(); set => Set(value); }

        public string ResolutionInfos { get => Get(); set => Set(value); }

        public string DiagonalInfos { get => Get(); set => Set(value); }

        public string RatioInfos { get => Get(); set => Set(value); }

        public string WeightInfos { get => Get(); set => Set(value); }

        public string ConsumptionInfos { get => Get(); set => Set(value); }

        public string CabinetTotalInfos { get => Get(); set => Set(value); }

        public string CabinetNameInfos { get => Get(); set => Set(value); }

        public string CabinetPitchInfos { get => Get(); set => Set(value); }

        public string CabinetResolutionInfos { get => Get(); set => Set(value); }

        public string ScreenPriceInfos { get => Get(); set => Set(value); }

        public string WorkforceTimeInfos { get => Get(); set => Set(value); }

        public string WorkforcePriceInfos { get => Get(); set => Set(value); }

        public string TotalPriceInfos { get => Get(); set => Set(value); }

        private string Get([CallerMemberName] string name = null)
        {
            // a property that was never set reads as null, rather than throwing
            // KeyNotFoundException.
            return _infos.TryGetValue(name, out string value) ? value : null;
        }

        private void Set(string value, [CallerMemberName] string name = null)
        {
            // the indexer adds or overwrites, so repeated sets keep one entry per property.
            _infos[name] = value;
            // the event is raised on every set, without comparing to the old value; with no
            // subscriber nothing happens.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
