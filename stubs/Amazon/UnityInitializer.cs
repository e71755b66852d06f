// Stand-in for the AWS SDK's Unity start-up component: it is created as a component and does nothing.
namespace Amazon
{
	public class UnityInitializer : UnityEngine.MonoBehaviour
	{
	}
}
