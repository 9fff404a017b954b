/*
 * Declares a value type pairing a Unity Pose with fov, near and far values, and an abstract
 * MonoBehaviour whose subclasses implement Calculate.
 */
using UnityEngine;

public struct CameraPose
{
    public Pose pose;
    public float fov;
    public float near;
    public float far;
}
public abstract class CameraPoser : MonoBehaviour
{
    public DebugKeyCode debugKey;
    public Transform _trans;
    public int updateOrder;
    public float fov;
    public float near;
    public float far;

    public abstract void Calculate();
}
