/*
 * Abstract base for plugin components that report whether their initialization has finished.
 */
using UnityEngine;

public abstract class BasePlugin : MonoBehaviour
{
	public abstract bool IsInitialized ();
}
