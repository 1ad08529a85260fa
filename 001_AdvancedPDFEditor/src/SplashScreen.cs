/*
 * Keeps one splash window in a static field. Showing creates a window only when none is held;
 * closing closes it and clears the field, so the next show builds a new one.
 */
namespace AdvancedPDFEditor
{
    public static class SplashScreen
    {
        static frmSplash splashForm = null;

        public static void ShowSplashScreen()
        {
            if (splashForm == null)
            {
                // The field is set before the blocking ShowSplash call, so CloseSplashScreen can
                // find the window while it is open.
                splashForm = new frmSplash();
                splashForm.Topmost = true;
                splashForm.ShowSplash();
            }
        }

        public static void CloseSplashScreen()
        {
            if (splashForm != null)
            {
                splashForm.CloseSplash();
                splashForm = null;
            }
        }
    }
}
