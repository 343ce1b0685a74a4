/*
 * Holds a material, a color palette and a point list for the LineRenderer on the same object.
 * Start assigns the material, creating a red one with the default sprite shader when none is set.
 */
using UnityEngine;

public class LineRendererAttributes : MonoBehaviour {

	private int numberOfPoints;

	private System.Collections.Generic.List<Vector3> points;

	public Material material;

	public Color[] colors;

	public int NumberOfPoints{
		get{
			return this.numberOfPoints;
		}
		set{
			this.numberOfPoints = value;
		}
	}

	public System.Collections.Generic.List<Vector3> Points{
		get{
			return this.points;
		}
		set{
			this.points = value;
		}
	}

	void Start () {
		if (material == null) {
			material = new Material(Shader.Find("Sprites/Default"));
			material.color = Color.red;
		}
		GetComponent<LineRenderer>().material = material;
		points = new System.Collections.Generic.List<Vector3>();
	}

	/// <summary>
	/// Sets a random color to the line from the array colors.
	/// </summary>
	public void SetRandomColor(){
		if (colors == null) {
			return;
		}
		if (material == null) {
			return;
		}
		// Random.Range with int bounds excludes the maximum, so any index from 0 to Length-1 can
		// be chosen.
		material.color = colors[Random.Range(0,colors.Length)];
	}
}
