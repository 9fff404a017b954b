/*
 * Unity component holding a camera, a blur render texture, a renderer and a material, along with a
 * cached camera position and rotation and an int countdown.
 */
using UnityEngine;

public class PlanetAtmoBlur : MonoBehaviour
{
	public Camera cam;

	public RenderTexture planetAtmoBlurRTex;

	public Renderer blurRenderer;

	public Material blurMat;

	public Vector3 updatedCameraPos;

	public Quaternion updatedCameraRot;

	public int disableCountdown;
}
