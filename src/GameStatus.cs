/*
 * Four game states; an unassigned gameStatus field defaults to started, whose value is 0.
 */
using UnityEngine;

public enum gameStatus{
	started,
	paused,
	failed,
	completed
}
