// Stand-in for Unity Ads: only the result type a shown ad reports.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}
}
