/*
 * Holds selection flags for the Word, Excel, PowerPoint, image, text and PDF/A creation buttons
 * and starts creating a PDF from another file type. ToggleAction checks first that a file is
 * available, turns off the forced cursor of the current view, clears the edit and annotate tool
 * flags, collapses the side panels, and opens the property panel. It then calls the main window
 * handler for the chosen source type. Any exception is caught and logged.
 */
using System;
using System.Windows;
using System.ComponentModel;
using TelveVio;

namespace AdvancedPDFEditor.ControlMethods
{
    /// <summary>
    /// Uses the same notify pattern and field layout as cActionConvert, with bPDFA in place of
    /// bBatch.
    /// </summary>
    class cActionCreate : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// bool_0 to bool_5 hold bWord, bExcel, bPPT, bImage, bText and bPDFA, in that order.
        /// </summary>
        bool bool_0;
        bool bool_1;
        bool bool_2;
        bool bool_3;
        bool bool_4;
        bool bool_5;

        /// <summary>
        /// Each Id property always returns one constant creation value; the switch in ToggleAction
        /// handles IdWord through IdImage.
        /// </summary>
        public eActionConvert IdWord
        {
            get
            {
                return eActionConvert.WordToPDF;
            }
        }

        public eActionConvert IdExcel
        {
            get
            {
                return eActionConvert.ExcelToPDF;
            }
        }

        public eActionConvert IdPPT
        {
            get
            {
                return eActionConvert.PptToPDF;
            }
        }

        public eActionConvert IdImage
        {
            get
            {
                return eActionConvert.ImageToPDF;
            }
        }

        public eActionConvert IdText
        {
            get
            {
                return eActionConvert.TextToPDF;
            }
        }

        public eActionConvert IdPDFA
        {
            get
            {
                return eActionConvert.ToPDFA;
            }
        }

        public bool bWord
        {
            get
            {
                return bool_0;
            }
            // As in the other setters here, PropertyChanged is raised on every assignment, even
            // when the value is unchanged.
            set
            {
                bool_0 = value;
                OnPropertyChanged("bWord");
            }
        }

        public bool bExcel
        {
            get
            {
                return bool_1;
            }
            set
            {
                bool_1 = value;
                OnPropertyChanged("bExcel");
            }
        }

        public bool bPPT
        {
            get
            {
                return bool_2;
            }
            set
            {
                bool_2 = value;
                OnPropertyChanged("bPPT");
            }
        }

        public bool bImage
        {
            get
            {
                return bool_3;
            }
            set
            {
                bool_3 = value;
                OnPropertyChanged("bImage");
            }
        }

        public bool bText
        {
            get
            {
                return bool_4;
            }
            set
            {
                bool_4 = value;
                OnPropertyChanged("bText");
            }
        }

        public bool bPDFA
        {
            get
            {
                return bool_5;
            }
            set
            {
                bool_5 = value;
                OnPropertyChanged("bPDFA");
            }
        }

        /// <summary>
        /// Nothing happens when FileNotAvailableMessage returns true.
        /// </summary>
        internal void ToggleAction(eActionConvert ActionToUpdate)
        {
            try
            {
                if (!((MainWindow)App.Current.MainWindow).FileNotAvailableMessage())
                {
                    // The view returned by smethod_126 is used directly, and no save or reload
                    // step runs before the panels are reset.
                    cGlobalSettings.smethod_126().singleThumbDocViewer.ForceCursor = false;
                    //to uncheck all actions other than conversion.
                    ((MainWindow)App.Current.MainWindow).cActionEdit_0.bText = ((MainWindow)App.Current.MainWindow).cActionEdit_0.bTextCallout = ((MainWindow)App.Current.MainWindow).cActionAnnotate_0.bAddNotes =
                     false;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkMain.Visibility =
                        ((MainWindow)Application.Current.MainWindow).oMain.stkEdit.Visibility =
                        ((MainWindow)Application.Current.MainWindow).oMain.stkSearchRedact.Visibility =
                        System.Windows.Visibility.Collapsed;
                    cGlobalSettings.IsEditSelected = false;
                    //to revert default setting of property and menu panel.
                    if (!((MainWindow)Application.Current.MainWindow).oMain.PropertyExpanded)
                        ((MainWindow)App.Current.MainWindow).oMain.btnPropertyExpander_Click(((MainWindow)App.Current.MainWindow).oMain.btnPropertyExpander, null);
                    // TextToPDF and ToPDFA have no case, so for them only the resets above take
                    // effect.
                    switch (ActionToUpdate)
                    {
                        case eActionConvert.WordToPDF:
                            // FileNotAvailableMessage is called again before each handler, so the
                            // check runs twice on these paths.
                            if (!((MainWindow)App.Current.MainWindow).FileNotAvailableMessage())
                                ((MainWindow)App.Current.MainWindow).oMain.method_48();
                            break;
                        case eActionConvert.ExcelToPDF:
                            if (!((MainWindow)App.Current.MainWindow).FileNotAvailableMessage())
                                ((MainWindow)App.Current.MainWindow).oMain.btnOpenExcelToPDF_Click(null, null);
                            break;
                        case eActionConvert.PptToPDF:
                            if (!((MainWindow)App.Current.MainWindow).FileNotAvailableMessage())
                                ((MainWindow)App.Current.MainWindow).oMain.btnPppToPdf_Click(null, null);
                            break;
                        case eActionConvert.ImageToPDF:
                            if (!((MainWindow)App.Current.MainWindow).FileNotAvailableMessage())
                            {
                                ((MainWindow)App.Current.MainWindow).oMain.btnImagesToPDf_Click(null, null);
                            }
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the class and method name and is not thrown to the
                // caller.
                cGlobalSettings.cLogger_0.method_16("cActionCreate:: ToggleAction: ", ex, true);
            }
        }


    }
}
