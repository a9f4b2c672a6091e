/*
 * Digit materials and their reflection versions, indexed by value, for LifeDisplay.
 */
using UnityEngine;

public class LivesDispalyMaterialsList : MonoBehaviour {
	public Material[] materials;
	public Material[] reflect;
}
