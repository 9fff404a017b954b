/*
 * A Unity component with Start and Update hooks and two float fields, setMass and setAge, whose
 * defaults can be overridden in the inspector.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class TestBirthStar : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	public float setMass = 3.7981575f;
	public float setAge = 3.0217335E-05f;
}
