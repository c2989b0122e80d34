/*
 * Groups the line texture, shader and width with the array of pay lines.
 */
using UnityEngine;

[System.Serializable]
public class LinesInfo {
	public Texture lineBlock;
	public Shader lineShader;
	public float lineWidth;
	public LineInfo[] lineInfo;
}
