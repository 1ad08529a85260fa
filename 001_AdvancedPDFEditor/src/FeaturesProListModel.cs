/*
 * Holds one row of a feature comparison: the feature text and whether the standard and pro
 * editions include it. Every set raises a property-change notification, even for an unchanged
 * value, so bound views refresh.
 */
using Tweak.MvvmToolkit.Light;

namespace AdvancedPDFEditor
{
    public class FeaturesProListModel : ViewModelBase
    {
        public string FeatureContent
        {
            get { return _ListContent; }
            set 
            { 
                _ListContent = value;
                OnPropertyChanged("FeatureContent");
            }
        }
        public bool StandardVersion
        {
            get { return _StandardVersion; }
            set 
            {
                _StandardVersion = value;
                OnPropertyChanged("StandardVersion");
            }
        }
        public bool ProVersion
        {
            get { return _ProVersion; }
            set
            {
                _ProVersion = value;
                OnPropertyChanged("ProVersion");
            }
        }

        private string _ListContent = string.Empty;
        private bool _StandardVersion = false;
        /// <summary>
        /// Pro defaults to true and standard to false, so a row built without setting them counts
        /// as pro-only.
        /// </summary>
        private bool _ProVersion = true;
    }
}
