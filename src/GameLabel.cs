/*
 * Declares UnJect's EventSource enum: All, Local or Global.
 */
using UnityEngine;

namespace UnJect {
	public enum EventSource {
		All, Local, Global
	}
}
