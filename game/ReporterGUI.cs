/*
 * Rescales all immediate-mode GUI drawing each frame based on the sibling Reporter's rectSize.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class ReporterGUI : MonoBehaviour {

	private Reporter reporter;

	private void Awake() {
		reporter = GetComponent<Reporter>();
	}

	private void OnGUI() {

		// Horizontal and vertical scale use different divisors, 500 and 800.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(reporter.rectSize / 500, reporter.rectSize / 800, 1));
	}

}
