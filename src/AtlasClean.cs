/*
 * Puts four textures on four materials while this component is enabled and sets them back to null
 * when it is disabled. The materials hold those textures only while the object is active.
 */
using UnityEngine;

public class AtlasClean : MonoBehaviour
{
	public Material mat1;
	public Material mat2;
	public Material mat3;
	public Material mat4;
	public Texture one1;
	public Texture one12;
	public Texture one13;
	public Texture one14;
	
	private void OnEnable()
	{
		mat1.mainTexture = one1;
		mat2.mainTexture = one12;
		mat3.mainTexture = one13;
		mat4.mainTexture = one14;
	}
	
	private void OnDisable()
	{
		mat1.mainTexture = null;
		mat2.mainTexture = null;
		mat3.mainTexture = null;
		mat4.mainTexture = null;
	}
}
