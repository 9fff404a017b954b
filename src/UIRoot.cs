/*
 * Its static instance gives global access to the ground renderer.
 */
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static UIRoot instance;

	public EnemyDFGroundRenderer dfGroundRenderer;
}
