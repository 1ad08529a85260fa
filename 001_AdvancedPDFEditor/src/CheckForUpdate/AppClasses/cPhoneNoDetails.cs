// The maker's update library (namespace ccUpdate.AppClasses): the support telephone numbers of
// the update INI ([telno] telno, [telnolist] old:new pairs), as cUpdator reads them.
using System.Collections.Generic;

namespace ccUpdate.AppClasses
{
    public class cPhoneNoDetails
    {
        private string telNo;
        private Dictionary<string, string> telNoList;

        public string method_0() { return telNo; }
        public void method_1(string value) { telNo = value; }

        public Dictionary<string, string> method_2() { return telNoList; }
        public void method_3(Dictionary<string, string> value) { telNoList = value; }
    }
}
