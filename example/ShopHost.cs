// The host's part for the shop the other menu opens (the shop screen is not in these scripts): a
// window that closes, as the game's windows do, by deactivating itself.
using UnityEngine;

public class ShopHost : MonoBehaviour
{
	void PressClose() { gameObject.SetActive(false); }
}
