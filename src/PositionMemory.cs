/*
 * Ring buffer of the last 256 positions with level-time stamps; Push overwrites the oldest slot,
 * and rememberPosition looks back reactionTime seconds.
 */
using UnityEngine;

public class PositionMemory {
	private int posMemorySlot = 0;
	private Vector2[] posMemory = new Vector2[256];
	private float[] posMemoryTime = new float[256];



	public void Push (Vector2 position) {
		posMemory [posMemorySlot] = position;
		posMemoryTime[posMemorySlot] = Time.timeSinceLevelLoad;
		posMemorySlot++;
		if (posMemorySlot == posMemory.Length) {
			posMemorySlot = 0;
		}
	}
	
	/// <summary>
	/// Scans from the oldest slot forward, then from index 0, returning the first entry stamped
	/// after now minus reactionTime; if none qualifies it returns the zero vector.
	/// </summary>
	public Vector2 rememberPosition(float reactionTime) {
		for (int i = posMemorySlot; i < posMemory.Length; i++) {
			if (posMemoryTime[i] > Time.timeSinceLevelLoad - reactionTime) {
				return posMemory[i];
			}
		}
		for (int i = 0; i < posMemory.Length; i++) {
			if (posMemoryTime[i] > Time.timeSinceLevelLoad - reactionTime) {
				return posMemory[i];
			}
		}
		//if nothing is in memory, just default the result to 0,0
		return new Vector2(0, 0);
	}

	public void Reset () {
		for (int i = 0; i < posMemory.Length; i++) {
			posMemory [i].x = posMemory [i].y = 0;
			posMemoryTime [i] = 0;
		}
		posMemorySlot = 0;
	}
}
