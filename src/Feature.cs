/*
 * Wraps Entitas Systems; both constructors do nothing, so the name is discarded.
 */
using Entitas;

public class Feature : Systems
{
	public Feature(string name)
	{
	}

	public Feature()
	{
	}
}
