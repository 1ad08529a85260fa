/*
 * Holds the outcome and offer settings of an upgrade-prompt form. Callers set the offer, button
 * type and display flags through the paired get/set methods, show the form, and read GetNagResult
 * after it closes. Each button handler records an eNagResult before calling Close, so the result
 * is already stored when control returns to whoever opened the form. Exceptions inside the
 * handlers are written to the global logger instead of being passed to the caller.
 */
namespace AdvancedPDFEditor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// ComVisible exposes this form's public methods to COM clients, and the FullTrust demand
    /// requires every caller on the stack to hold full trust.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name="FullTrust"), ComVisible(true)]
    public class cNagDialogue : Form
    {
        /// <summary>
        /// Read by the caller after the form closes; it keeps the enum's default value until one of
        /// the handlers sets it.
        /// </summary>
        private AdvancedPDFEditor.eNagResult nagResult;
        /// <summary>
        /// Stored as an int, cast from eDiscountOffers, so callers compare it against that enum's
        /// numeric values.
        /// </summary>
        private int discountOffer;
        private cTrackingParameters.eUTM_BTN_TYPE utmButtonType;
        private bool showNag;
        private bool nagShown;
        private bool isCustom;
        private int nagCount;

        public AdvancedPDFEditor.eNagResult GetNagResult()
        {
            return this.nagResult;
        }

        public void SetNagResult(AdvancedPDFEditor.eNagResult value)
        {
            this.nagResult = value;
        }

        public int GetDiscountOffer()
        {
            return this.discountOffer;
        }

        public void SetDiscountOffer(int value)
        {
            this.discountOffer = value;
        }

        public cTrackingParameters.eUTM_BTN_TYPE GetUtmButtonType()
        {
            return this.utmButtonType;
        }

        public void SetUtmButtonType(cTrackingParameters.eUTM_BTN_TYPE value)
        {
            this.utmButtonType = value;
        }

        public bool GetShowNag()
        {
            return this.showNag;
        }

        public void SetShowNag(bool value)
        {
            this.showNag = value;
        }

        public bool GetNagShown()
        {
            return this.nagShown;
        }

        public void SetNagShown(bool value)
        {
            this.nagShown = value;
        }

        public bool GetIsCustom()
        {
            return this.isCustom;
        }

        public void SetIsCustom(bool value)
        {
            this.isCustom = value;
        }

        public int GetNagCount()
        {
            return this.nagCount;
        }

        public void SetNagCount(int value)
        {
            this.nagCount = value;
        }

        public cNagDialogue()
        {
            this.SetShowNag(true);
            this.SetDiscountOffer(0);
            this.SetUtmButtonType(cTrackingParameters.eUTM_BTN_TYPE.None);
            // The discount is first set to zero and then overwritten here, so after construction
            // it holds the int value of eDiscountOffers.Percent_20. nagResult, nagShown, isCustom
            // and nagCount keep their type defaults.
            this.SetDiscountOffer((int)GetDefaultDiscountOffer());
        }

        public void OnAlreadyUpgraded()
        {
            try
            {
                // The result is stored before Close so that a caller waiting on the form reads
                // AlreadyUpgraded once it returns.
                this.SetNagResult(AdvancedPDFEditor.eNagResult.AlreadyUpgraded);
                base.Close();
            }
            catch (Exception exception_)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_17(string.Format("{1}|onAlreadyUpgraded()|{0}", exception_.Message, this), false);
            }
        }

        public void OnClickBtnUpgradeNow(string source = "")
        {
            try
            {
                // Same order as OnAlreadyUpgraded: UpgradeNow is recorded first, then the form
                // closes.
                this.SetNagResult(AdvancedPDFEditor.eNagResult.UpgradeNow);
                base.Close();
            }
            catch (Exception exception_)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_15(string.Format("{1}|onClickBtnUpgradeNow()|{0}", exception_.Message, this), false, true);
            }
        }

        public void OnUpgrade(string source = "")
        {
            try
            {
                // OnClickBtnUpgradeNow catches its own exceptions, so this outer catch only sees
                // failures in making the call itself.
                this.OnClickBtnUpgradeNow(source);
            }
            catch (Exception exception_)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_15(string.Format("{1}|onClickBtnUpgradeNow()|{0}", exception_.Message, this), false, true);
            }
        }

        public void OnClose()
        {
            try
            {
            }
            catch (Exception exception_)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_15(string.Format("{1}|onClickBtnUpgradeNow()|{0}", exception_.Message, this), false, true);
            }
        }

        public void OnSwitchToCustom()
        {
            try
            {
                // Unlike the upgrade handlers, this records SwitchToCustom without closing, so the
                // form stays open after it runs.
                this.SetNagResult(AdvancedPDFEditor.eNagResult.SwitchToCustom);
            }
            catch (Exception exception_)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_15(string.Format("{1}|onClickBtnUpgradeNow()|{0}", exception_.Message, this), false, true);
            }
        }

        /// <summary>
        /// Static, so the constructor and other code can get the default offer without a form
        /// instance.
        /// </summary>
        public static AdvancedPDFEditor.eDiscountOffers GetDefaultDiscountOffer()
        {
            return AdvancedPDFEditor.eDiscountOffers.Percent_20;
        }
    }
}
