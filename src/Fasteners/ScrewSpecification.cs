/*
 * Holds one screw type's identity, name, standard and dimensions as plain settable properties,
 * with no validation or derived values, so any values are kept as set, including zero or negative
 * sizes.
 */
using System;
using System.Reflection;
using Fasteners;

namespace Fasteners
{
	public class ScrewSpecification
	{
    	#region Properties

    	/// <summary>
    	/// Guid and Id are independent keys; nothing here keeps them consistent or unique.
    	/// </summary>
    	[Obfuscation(Exclude = true)]
	    public Guid Guid { get; set; }

    	[Obfuscation(Exclude = true)]
    	public int Id { get; set; }

    	[Obfuscation(Exclude = true)]
    	public string Name { get; set; }

    	[Obfuscation(Exclude = true)]
    	public string Standard { get; set; }

    	[Obfuscation(Exclude = true)]
    	public double Width { get; set; }

    	[Obfuscation(Exclude = true)]
    	public double Depth { get; set; }

    	[Obfuscation(Exclude = true)]
    	public double Height { get; set; }

    	/// <summary>
    	/// Stored separately from the other dimensions, with no check that it fits within them.
    	/// </summary>
    	[Obfuscation(Exclude = true)]
    	public double ScrewDistance { get; set; }


    	#endregion
	}
}
