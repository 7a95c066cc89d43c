namespace DotNetApiInterface
{
	/// One hit of IRelPathSearcher.
	public abstract class SearchResult
	{
	}

	public abstract class ATresorHandlerData
	{
	}
}
