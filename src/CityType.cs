/*
 * Five city type values, backed by the integers 0 to 4 in declaration order.
 */
using UnityEngine;
public enum cityType{
	city1,
	city2,
	tunnel,
	rocks1,
	rocks2
}
