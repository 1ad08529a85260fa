/*
 * Declares the batch job kinds, three compression levels from Low 0 to High 2, and encryption
 * scopes, each explicitly numbered.
 */
using System;

namespace AdvancedPDFEditor
{
    public enum eBatchProcessType
    {
        Convert = 0,
        Create = 1,
        Compress = 2,
        Protect = 3,
        Unprotect = 4,
        Copy = 5
    }
    public enum eCompressLevel
    {
        Low = 0,
        Medium = 1,
        High = 2
    }

    public enum eEncryptLevel
    {
        All = 0,
        Except_Metadata = 1,
        OnlyAttachments = 2
    }
}
