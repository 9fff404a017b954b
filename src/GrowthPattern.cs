/*
 * Abstract base whose subclasses must import and export themselves through binary readers and
 * writers.
 */
using System.IO;

public abstract class GrowthPattern
{
	public abstract void Import(BinaryReader r);

	public abstract void Export(BinaryWriter w);
}
