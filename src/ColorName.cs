/*
 * Three color names with implicit values: red is 0, blue is 1, green is 2.
 */
using UnityEngine;

public enum colorName{
	red,
	blue,
	green
}
