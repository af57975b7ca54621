/*
 * Marker attribute with no members. With no usage declared, it may be applied once to any kind of
 * target.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
	public class UsedImplicitlyAttribute : Attribute
	{
	}
}
