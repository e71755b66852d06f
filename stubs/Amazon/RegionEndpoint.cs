// Stand-in for the AWS SDK's region list: only the one region the game uses.
namespace Amazon
{
	public class RegionEndpoint
	{
		public static readonly RegionEndpoint USEast1 = new RegionEndpoint("us-east-1");

		public string SystemName;

		RegionEndpoint(string systemName)
		{
			SystemName = systemName;
		}
	}
}
