/*
 * A tree node for vehicle part prototypes. Each directory links to its parent, keeps a list of
 * child directories and lists the protos it contains.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class VehiclePartProtoDirectory
{
	public VehiclePartProtoDirectory parentDirectory;
	public List<VehiclePartProtoDirectory> directories;
	public List<VehiclePartProto> protos;
#pragma warning disable CS0414
	private string _directoryName;
	private string[] _buildPaths;
	private string _buildPathsString;
#pragma warning restore
}
