/*
 * Defines four item categories, whose order fixes their integer values.
 */
using UnityEngine;

public enum ItemClass {
	Weapon,
	Food,
	Others,
	Clothes
}
