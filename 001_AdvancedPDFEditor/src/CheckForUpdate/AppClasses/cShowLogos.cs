// The maker's update library (namespace ccUpdate.AppClasses): the update INI's display switches
// ([application] istelnoneeded, ismslogoneeded), as cUpdator sets them.
namespace ccUpdate.AppClasses
{
    public class cShowLogos
    {
        private int isTelNoNeeded;
        private int isMsLogoNeeded;

        public void method_1(int value) { isTelNoNeeded = value; }

        public void method_3(int value) { isMsLogoNeeded = value; }
    }
}
