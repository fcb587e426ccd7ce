/*
 * A plain data pair that holds a renderer together with a shader.
 */
using UnityEngine;

public class RendererEx {
	public Renderer renderer;
	public Shader shader;
}
