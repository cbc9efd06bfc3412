/*
 * Declares a generic interface for a typed value that can be read and written.
 */
using UnityEngine;

public interface AnimatorParameter<T> {
	T Value { get; set; }
}
