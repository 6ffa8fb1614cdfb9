/*
 * Holds a list of upgrade products and a maximum level count.
 */
using UnityEngine;

public class ShopProducts : MonoBehaviour {

	public Product[] upgrades;
	public int maxLevels;
}
