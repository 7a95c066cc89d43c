namespace WinGuiV4.Utilities
{
	/// <summary>
	/// Outcome of a proxy check. UnknownError covers anything that is not an authentication
	/// verdict.
	/// </summary>
	internal enum ProxyResultType
    {
		AuthenticationSuccessful,    // Proxy auth. OK
		AuthenticationFailed,        // Proxy auth. failed
        UnknownError            //other error
    }
}
