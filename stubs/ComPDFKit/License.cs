// Stand-in for ComPDFKit's licence verification (ComPDFKit.NativeMethod / ComPDFKit.ErrorCode), which is not
// served: every key is refused.
namespace ComPDFKit.ErrorCode
{
    public enum LicenseErrorCode { Success, Refused }
}

namespace ComPDFKit.NativeMethod
{
    using ComPDFKit.ErrorCode;

    public static class LicenseVerifier
    {
        public static LicenseErrorCode Verify(string license) => LicenseErrorCode.Refused;
    }
}
