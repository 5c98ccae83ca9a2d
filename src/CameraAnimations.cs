/*
 * Declares three camera animation choices, numbered 0 to 2 in declaration order.
 */
using UnityEngine;


public enum cameraAnimations{
	type1, 
	type2,
	type3

}
