/*
 * Fills an observable collection of feature rows from localized resource strings for a view to
 * bind to. LoadProFeatures adds fourteen rows that both editions share, then eleven rows marked
 * pro-only. LoadTrialFeatures adds only those same eleven pro-only rows. Both methods append to
 * whatever the collection already holds, and nothing here clears it, so calling either one twice,
 * or both, repeats rows. Any exception during loading is swallowed, and the rows added before it
 * stay in place.
 */
using System;
using System.Collections.ObjectModel;
using Tweak.MvvmToolkit.Light;

namespace AdvancedPDFEditor
{
    public class FeaturesProListViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing store for FeaturesList. It is created empty in the constructor so the load
        /// methods can add to it at once, and it is replaced only through the setter.
        /// </summary>
        private ObservableCollection<FeaturesProListModel> _list;

        /// <summary>
        /// Assigning a new collection raises a change for FeaturesList so bindings switch to it.
        /// Rows added to the existing collection are announced by the collection itself instead.
        /// </summary>
        public ObservableCollection<FeaturesProListModel> FeaturesList
        {
            get { return _list; }
            set
            {
                _list = value;
                OnPropertyChanged("FeaturesList");
            }
        }

        /// <summary>
        /// The collection exists from construction, so a view can bind before any load runs and
        /// then sees rows arrive through collection-change notices.
        /// </summary>
        public FeaturesProListViewModel()
        {
            // No rows are added here; the list stays empty until a load method runs.
            _list = new ObservableCollection<FeaturesProListModel>();

        }

        /// <summary>
        /// Builds the full comparison list one Add at a time, so a bound view is notified once per
        /// row. The order of the calls is the display order.
        /// </summary>
        public void LoadProFeatures()
        {
            // One try covers every addition. If a lookup or an Add throws, the later rows are
            // skipped and the earlier ones remain.
            try
            {
                // Each text is read from cResourceManager when this runs, so the rows keep the
                // strings of the language active at that moment. The first fourteen rows
                // (IDS_PRO_FEATURES1 to 14) have both flags true.
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES1"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES2"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES3"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES4"),
                    StandardVersion = true,
                    ProVersion = true
                });

                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES5"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES6"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES7"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES8"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES9"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES10"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES11"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES12"),
                    StandardVersion = true,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES13"),
                    StandardVersion = true,
                    ProVersion = true
                });
                // This is the last shared row. The fourteen rows so far show as present in both
                // editions.
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_PRO_FEATURES14"),
                    StandardVersion = true,
                    ProVersion = true
                });

                // From here on, the rows come from the IDS_TRAIL_FEATURE keys and have
                // StandardVersion false. They match, in order and flags, the eleven rows that
                // LoadTrialFeatures adds.
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE1"),
                    StandardVersion = false,
                    ProVersion = true
                });

                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE2"),
                    StandardVersion = false,
                    ProVersion = true
                });

                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE3"),
                    StandardVersion = false,
                    ProVersion = true
                });

                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE4"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE5"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE6"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE7"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE8"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE9"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE10"),
                    StandardVersion = false,
                    ProVersion = true
                });
                // This is the last row. Starting from an empty collection, LoadProFeatures ends
                // with 14 + 11 = 25 rows.
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE11"),
                    StandardVersion = false,
                    ProVersion = true
                });

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Adds only the eleven pro-only rows, with the same keys, order and flags as the tail of
        /// LoadProFeatures, and nothing shared by both editions. Like the other loader, it appends
        /// rather than replaces and stops silently at the first exception.
        /// </summary>
        public void LoadTrialFeatures()
        {
            try
            {
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE1"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE2"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE3"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE4"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE5"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE6"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE7"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE8"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE9"),
                    StandardVersion = false,
                    ProVersion = true
                });
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE10"),
                    StandardVersion = false,
                    ProVersion = true
                });
                // This is the last row. Starting from an empty collection, the list now holds
                // eleven rows.
                _list.Add(new FeaturesProListModel()
                {
                    FeatureContent = cResourceManager.GetString("IDS_TRAIL_FEATURE11"),
                    StandardVersion = false,
                    ProVersion = true
                });
            }
            catch (Exception) { }
        }
    }
}
