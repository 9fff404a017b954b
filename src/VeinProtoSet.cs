/*
 * Extends the VeinProto set with a map from item id to vein type.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class VeinProtoSet : ProtoSet<VeinProto>
{
	public Dictionary<int, EVeinType> veinTypeByItemId;
}
