// The maker's update library (namespace ccUpdate.AppClasses): the update INI's [offer] section,
// as cUpdator.ReadOfferSection sets it.
using System;

namespace ccUpdate.AppClasses
{
    public class cOfferDetails
    {
        private int totalIterations;
        private int iterationDelay;
        private DateTime expiresOn;
        private bool isHtml;
        private string offerHtmlUrl;
        private bool unregisteredOnly;
        private bool isMultiLingual;
        private string offerRegKey;
        private string productFolderName;
        private string exeName;
        private string regKeyValueInstallPath;
        private readonly System.Collections.Generic.Dictionary<string, string> content = new System.Collections.Generic.Dictionary<string, string>();

        public void method_1(int value) { totalIterations = value; }
        public void method_3(int value) { iterationDelay = value; }
        public void method_5(DateTime value) { expiresOn = value; }
        public void method_7(bool value) { isHtml = value; }
        public void method_9(string value) { offerHtmlUrl = value; }
        public void method_11(bool value) { unregisteredOnly = value; }
        public void method_13(bool value) { isMultiLingual = value; }

        /// <summary>offercontent_&lt;language&gt;.</summary>
        public void method_15(string value) { content["en"] = value; }
        public void method_17(string value) { content["zhtw"] = value; }
        public void method_19(string value) { content["da"] = value; }
        public void method_21(string value) { content["nl"] = value; }
        public void method_23(string value) { content["fr"] = value; }
        public void method_25(string value) { content["de"] = value; }
        public void method_27(string value) { content["it"] = value; }
        public void method_29(string value) { content["ja"] = value; }
        public void method_31(string value) { content["no"] = value; }
        public void method_33(string value) { content["ptbr"] = value; }
        public void method_35(string value) { content["es"] = value; }
        public void method_37(string value) { content["sv"] = value; }
        public void method_39(string value) { content["fi"] = value; }
        public void method_41(string value) { content["pt"] = value; }
        public void method_43(string value) { content["ru"] = value; }
        public void method_45(string value) { content["el"] = value; }
        public void method_47(string value) { content["tr"] = value; }
        public void method_49(string value) { content["pl"] = value; }
        public void method_51(string value) { content["ko"] = value; }
        public void method_53(string value) { content["zhcn"] = value; }

        public void method_55(string value) { offerRegKey = value; }
        public void method_57(string value) { productFolderName = value; }
        public void SetExeName(string value) { exeName = value; }
        public void method_60(string value) { regKeyValueInstallPath = value; }
    }
}
