/*
 * Samples a Bézier curve through the given control points at evenly spaced t from 0 to 1. Each
 * sample comes from repeated linear interpolation between neighbouring points.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmoothCurve : MonoBehaviour{

	public static Vector3[] MakeSmoothCurve(Vector3[] arrayToCurve, float smoothness){
		List<Vector3> points;
		List<Vector3> curvedPoints;
		int pointsLength = 0;
		int curvedLength = 0;
		
		if(smoothness < 1.0f) smoothness = 1.0f;
		
		pointsLength = arrayToCurve.Length;
		
		// For example, 4 points with smoothness 3 give curvedLength 11, which yields 12 samples at
		// t = k/11. The first and last samples equal the end control points. An empty array gives
		// -1, so the loop does not run and an empty result is returned.
		curvedLength = pointsLength * Mathf.RoundToInt(smoothness) - 1;
		curvedPoints = new List<Vector3>(curvedLength + 1);
		
		float t = 0.0f;
		
		for(int pointInTimeOnCurve = 0; pointInTimeOnCurve < curvedLength + 1; pointInTimeOnCurve++){
			t = Mathf.InverseLerp(0,curvedLength,pointInTimeOnCurve);
			
			// Fresh copy per sample, because the loops below overwrite the list in place and leave
			// the curve point in points[0].
			points = new List<Vector3>(arrayToCurve);
			
			for(int j = pointsLength - 1; j > 0; j--){
				for(int i = 0; i < j; i++){
					points[i] = (1 - t) * points[i] + t * points[i+1];
				}
			}
			curvedPoints.Add(points[0]);
		}
		
		return curvedPoints.ToArray();
	}
}
