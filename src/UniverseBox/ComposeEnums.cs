/*
 * Three empty enums with no declared members.
 */
namespace UniverseBox
{
    public enum EBlendMode
    {
    }

    public enum EPaintTarget
    {
    }

    public enum EPaintMode
    {
    }
}
