using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;

using System;

public class IAPController : MonoBehaviour
{
	/// <summary>
	/// HintController listens for this to switch on unlimited hints and hide the counters.
	/// </summary>
	public static event Action OnFinishPurchasedRemoveAd;
}
