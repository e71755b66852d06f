// Stand-in for the Heyzap ad network SDK: the options a banner is shown with.
namespace Heyzap
{
	public class HZBannerShowOptions
	{
		public string Position;
	}
}
