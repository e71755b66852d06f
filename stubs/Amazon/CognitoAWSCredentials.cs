// Stand-in for the AWS Cognito identity credentials: no identity is fetched; the pool id and region are only kept.
namespace Amazon.CognitoIdentity
{
	public class CognitoAWSCredentials
	{
		readonly string _identityPoolId;
		readonly RegionEndpoint _region;

		public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region)
		{
			_identityPoolId = identityPoolId;
			_region = region;
		}
	}
}
