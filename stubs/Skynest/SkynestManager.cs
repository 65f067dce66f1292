// Stand-in for the Skynest SDK's manager component: no voucher service, so a reward voucher is not redeemed.
using UnityEngine;

public class SkynestManager : MonoBehaviour
{
	public void GiveReward(string voucherId)
	{
	}
}
