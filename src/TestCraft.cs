/*
 * A Unity component with Start, Update and OnGUI hooks. It holds a proto id that defaults to 9201,
 * fleet, vehicle and port ids, and bool switches for creating units, fleets and vehicles,
 * cancelling an order and showing hatred.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestCraft : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
	}
	public int createProtoId = 9201;
	public int connFleetId;
	public int parentVehicleCraftId;
	public int port;
	public bool createUnit;
	public bool createUnits;
	public bool createFleet;
	public bool createVehicle;
	public bool createVehiclePart;
	public bool cancelOrder;
	public bool showHatred;
}
