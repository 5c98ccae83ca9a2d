/*
 * Four TutoTypes values; reordering the members changes their integers, such as click's 3.
 */
using UnityEngine;

public enum TutoTypes{

	forLeft,
	forRight,
	forJumpUp,
	click
}
