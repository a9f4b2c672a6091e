/*
 * Declares an empty class with no fields or methods, holding no state.
 */
using UnityEngine;

public class PlayerProgress {

}
