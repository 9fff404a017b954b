using UnityEngine;

/// <summary>
/// Base of the UI windows: the hooks a window overrides for its create, init, open, update, close,
/// free and destroy steps.
/// </summary>
public class ManualBehaviour : MonoBehaviour
{
	public virtual void _OnCreate()
	{
	}

	public virtual void _OnDestroy()
	{
	}

	public virtual bool _OnInit()
	{
		return true;
	}

	public virtual void _OnFree()
	{
	}

	public virtual void _OnRegEvent()
	{
	}

	public virtual void _OnUnregEvent()
	{
	}

	public virtual void _OnOpen()
	{
	}

	public virtual void _OnClose()
	{
	}

	public virtual void _OnUpdate()
	{
	}
}
