using UnityEngine;

public class MatrixProperties : MonoBehaviour {
	public CustomEvent OnChanged = new CustomEvent();

	private Matrix4x4 matrix;

	protected void Update() {
		// Invoked in each frame where the transform's matrix differs from the one last seen.
		if(transform.localToWorldMatrix != matrix) {
			matrix = transform.localToWorldMatrix;
			OnChanged.Invoke();
		}
	}
}
