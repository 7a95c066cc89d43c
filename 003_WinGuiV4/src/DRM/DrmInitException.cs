/*
 * Exception that carries a DrmInitErrorCode alongside the usual message and inner exception, both
 * of which may be null.
 */
using System;

namespace WinGuiV4.DRM
{
    public class DrmInitException : Exception
    {
        public DrmInitException(DrmInitErrorCode error, string message = null, Exception innerException = null) :
            base(message, innerException)
        {
            DrmErrorCode = error;
        }

        public DrmInitErrorCode DrmErrorCode { get; set; }
    }
}
