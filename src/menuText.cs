/*
 * Declares a class whose only member is an empty private method.
 */
using UnityEngine;

public class MenuText {

	void bal () {
	}
}
