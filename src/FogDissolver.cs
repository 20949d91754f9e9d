/*
 * Marks a spherical area that thins a shared fog. It registers with the FogOfWar found through
 * Hierarchy, asks it to recalculate when its intensity, radius or MatrixProperties change, and
 * answers GetAlphaAt queries.
 */
using UnityEngine;
using System;

public class FogDissolver : MonoBehaviour {
	private MatrixProperties _matrixProperties;
	public MatrixProperties matrixProperties {
		get {
			if(_matrixProperties == null) {
				// Reuses an existing MatrixProperties or adds one, so the property never returns
				// null.
				_matrixProperties = gameObject.GetComponent<MatrixProperties>();
				
				if(_matrixProperties == null) {
					_matrixProperties = gameObject.AddComponent<MatrixProperties>();
				}
			}

			return _matrixProperties;
		}
	}

	private FogOfWar _fogOfWar;
	private FogOfWar fogOfWar {
		get {
			if(_fogOfWar == null) {
				_fogOfWar = Hierarchy.GetComponentWithTag<FogOfWar>();
			}

			return _fogOfWar;
		}
	}

	private float prevIntensity = 1;
	private float prevRadius = 1;
	public float intensity = 1;
	public float radius = 1;

	protected void Start() {
		fogOfWar.Subscribe(this);
		matrixProperties.OnChanged.Subscribe(fogOfWar.RequestRecalculation);
	}

	protected void Update() {
		// Polled each frame because the public fields can change from outside; recalculation is
		// requested once per change.
		if(prevIntensity != intensity || prevRadius != radius) {
			fogOfWar.RequestRecalculation();
		}

		prevIntensity = intensity;
		prevRadius = radius;
	}

	public float GetAlphaAt(Vector3 worldPosition) {
		// A disabled dissolver returns 1, the same as a point outside its radius.
		if(!this.enabled) return 1f;

		// Distance is measured in local space, so object scale stretches the sphere: at scale 2, a
		// point 4 world units away gives 2.
		float dist = transform.InverseTransformPoint(worldPosition).magnitude;
		if(dist >= GetRadius()) return 1f;

		// t runs from 0 at the centre to 1 at the rim through the fog curve; with intensity 0.8,
		// radius 5, distance 2.5 and a linear curve, t is 0.5 and the alpha is 0.6.
		float t = Mathf.Clamp01(fogOfWar.curve.Evaluate(Mathf.InverseLerp(0, GetRadius(), dist)));
		return Mathf.Lerp(GetInverseIntensity(), 1f, t);
	}

	protected void OnDestroy() {
		fogOfWar.Unsubscribe(this);
	}

	private float GetRadius() {
		if(radius <= 0.001f) {
			// Written back into the field, keeping a zero or negative radius out of InverseLerp.
			radius = 0.001f;
		}

		return radius;
	}

	private float GetInverseIntensity() {
		intensity = Mathf.Clamp01(intensity);
		return 1 - intensity;
	}

	protected void OnDrawGizmos() {
		Gizmos.matrix = transform.localToWorldMatrix;
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(Vector3.zero, radius);
	}
}
