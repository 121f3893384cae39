using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, with no saved progress and the billing store unpaid.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		PlayerPrefs.ints.Clear ();
		SoomlaStore.paid = false;
		SoomlaStore.owned.Clear ();
		Host.Begin ();
	}

	protected static GameObject Find (string name)
	{
		return Host.Find (Host.objects, name);
	}
}
